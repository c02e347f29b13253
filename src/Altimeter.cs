using UnityEngine;
using UnityEngine.UI;

// Attach to the UI/Text component of the Altimeter
public class Altimeter : MonoBehaviour
{
	/// <summary>
	/// The sections cover positive, negative and zero; zero prints as "+0 m".
	/// </summary>
	private const string _format = "+###0 m;-###0 m;+###0 m";
	
	public Slider _altimeterSlider;

	private Transform _player; // Transform of the aircraft
	private Text _label; // Text label
	private float _altitude; // Current altitude

	// ----- MonoBehaviour API

	void Start()
	{
		_player = GameObject.FindWithTag("Player").transform;
		_label = GetComponent<Text>();
	}

	void FixedUpdate()
	{
		_altitude = _player.position.y;

		// Print label
		_label.text = _altitude.ToString(_format);

		// The slider clamps to its own range, so altitudes outside it stop at the ends.
		_altimeterSlider.value = _altitude;
	}
}
