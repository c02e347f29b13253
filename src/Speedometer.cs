using UnityEngine;
using UnityEngine.UI;

public class Speedometer : MonoBehaviour
{
	// Constant for conversion between m/s and knots
	private const float _mpsToKnots = 1.94384449f;
	// Format for the speed. Necessary since we don't want more than 3 digits
	private const string _format = "000 knots";

	public Transform _player; // Reference to the player aircraft
	// This should be an UI label byee
	private Text _label;
	private float _speed; // Current speed
	private Vector3 _lastposition = Vector3.zero; // Last known displacement of the aircraft
	private Vector3 _displacement = Vector3.zero; // Current displacmenet of the aircraft

	// -----MonoBehaviour API

	void Start()
	{
		_label = GetComponent<Text>();
		_lastposition = _player.position;
	}

	void FixedUpdate()
	{
		// Calculate displacement in m/s
		_displacement = _player.position - _lastposition;
		// Distance over one physics step, in m/s; for example 0.2 m in 0.02 s is 10 m/s, or about
		// 19 knots.
		_speed = _displacement.magnitude / Time.deltaTime; // m/s
		_speed *= _mpsToKnots; // knots

		// Print the speed nicely :3
		_label.text = _speed.ToString(_format);

		// A teleport shows up as a one-step speed spike.
		_lastposition = _player.position;
	}
}
