/*
 * Sets the rigidbody's drag every physics step from the Aircraft's throttle and landing-gear
 * inputs, both read through that component.
 */
using UnityEngine;

public class Airbrake : MonoBehaviour
{
    private const float _maxDrag = 0.04f;
    private const float _gearsDrag = 0.03f;

    private Rigidbody _rigidbody;
    private Aircraft _aircraft;
    private float _minDrag = 0.01f;

	#region unity_methods
	void Start()
	{
        _rigidbody = GetComponent<Rigidbody>();
        _aircraft = GetComponent<Aircraft>();
    }


    void FixedUpdate()
	{
        // Throttle 0 gives 0.04 drag, 1 gives 0.01 and 0.5 gives 0.025.
        _rigidbody.drag = Mathf.Lerp(_maxDrag, _minDrag, _aircraft.Throttle);

        if (_aircraft.LandingGears > 0.5f)
        {
            _rigidbody.drag += _gearsDrag;
        }
    }
	#endregion
}
