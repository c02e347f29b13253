using UnityEngine;

// Attach to the aircraft's game object to make it aceelerate
[RequireComponent(typeof(Aircraft))]
public class ThrottleControl : MonoBehaviour
{
	private const float _throttleMax = 0.3f; // Ms
	// Amount of throttle increases in Ms^2
	private const float _acceleration = 0.1f;

	private bool _up;
	private bool _down;

	private Aircraft _aircraft;

	// ---- Properties

	public bool Up { get { return _up; } set { _up = value; } }
	public bool Down { get { return _down; } set { _down = value; } }

	// ----- MonoBehaviour API

	void Start()
	{
		_aircraft = GetComponent<Aircraft>();
	}

	void FixedUpdate()
	{
		// Up takes priority over down; with neither set, throttle keeps its current value.
		if (_up) {
			// Increase throttle
			_aircraft.Throttle = Mathf.MoveTowards(_aircraft.Throttle,
				_throttleMax, _acceleration * Time.deltaTime);
		} else if (_down) {
			// Decrease throttle
			_aircraft.Throttle = Mathf.MoveTowards(_aircraft.Throttle, 0, _acceleration * Time.deltaTime);
		}
	}
}
