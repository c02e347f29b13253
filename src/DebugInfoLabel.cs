/*
 * Writes the throttle, altitude, elevator, aileron and rudder values of the Player-tagged aircraft
 * into this object's Text, refreshed by a coroutine about 25 times a second rather than every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// Attach to the UI text that must display the stuff
public class DebugInfoLabel : MonoBehaviour
{
	private const float _timeStep = 1.0f / 25.0f; // 25 times per seccond
	private const string _aircraftFormat = "0.00";
	private const string _altitudeFormat = "000";

	private Text _label;
	private Aircraft _aircraft;

	// MonoBehaviour API

	void Start()
	{
		_label = GetComponent<Text>();

		_aircraft = GameObject.FindWithTag("Player").GetComponent<Aircraft>();

		StartCoroutine(Tick());
	}

	private IEnumerator Tick()
	{
		// Sorry buddy
		while (true) {
			// The wait comes before the first write, so the label keeps its designer text for the
			// first 0.04 seconds.
			yield return new WaitForSeconds(_timeStep);
			_label.text = "Throttle = " + _aircraft.Throttle.ToString(_aircraftFormat)
				+ "\nAltitude = " + _aircraft.transform.position.y.ToString(_altitudeFormat)
				+ "\nElevators = " + _aircraft.Elevator.ToString(_aircraftFormat)
				+ "\nAilerons = " + _aircraft.Ailerons.ToString(_aircraftFormat)
				+ "\nRudder = " + _aircraft.Rudder.ToString(_aircraftFormat);
		}
	}
}
