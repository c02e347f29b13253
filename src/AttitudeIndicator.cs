using UnityEngine;
using UnityEngine.UI;

public class AttitudeIndicator : MonoBehaviour
{
	[SerializeField]
	private Transform _airplane; // Reference to the airplane transform
	[SerializeField]
	private float _maxPitch = 60.0f; // Max pitch angle for the indicator
	[SerializeField]
	private float _maxHeight = 113.0f; // Max pitch height from anchor point

	private float _factor; // Calculated component that translates Pitch to pixelsXD

	// ---- MonoBehaviour API

	void Start()
	{
		// With defaults 113 / 60, about 1.88 units per degree; 60 degrees of pitch moves the
		// horizon 113 units.
		_factor = _maxHeight / _maxPitch;
	}

	void Update()
	{
		Vector3 airplaneAngles = _airplane.localRotation.eulerAngles;

		// Apply Roll first
		transform.localEulerAngles = new Vector3(0.0f, 0.0f,
			-airplaneAngles.z);

		// Calculate and apply Pitch 
		float displacement = CenterAngle(airplaneAngles.x) * _factor;
		// Pitch is not clamped, so past _maxPitch the horizon moves beyond _maxHeight.
		transform.localPosition = new Vector3(0.0f, displacement);
	}

	// Internal functions

	// Converts angles bigger than 180 degrees to [-180, 180]
	private float CenterAngle(float angle)
	{
		if (angle > 180.0f) {
			return angle - 360.0f;	
		}

		return angle;
	}
}
