/*
 * Holds an aircraft inside a height band by setting its throttle each physics step: 0.2 at or
 * below 100 units, 0.05 at or above 300 and linear between, so 200 gives 0.125.
 */
using UnityEngine;

[RequireComponent(typeof(Aircraft))]
public class AutoHeightControl : MonoBehaviour
{
    private Aircraft _aircraft;
    private float _currentThrottleSpeed;

    private float _minThrottle = 0.05f;
    private float _maxThrottle = 0.2f;
    private float _timeToMaxThrottle = 10f;

    private float _targetHeight = 200f;
    private float _heightMin = 100f;
    private float _heightMax = 300f;

	#region unity_methods
    void Start()
    {
        _aircraft = GetComponent<Aircraft>();
        _aircraft.Throttle = _maxThrottle;
    }

    void FixedUpdate()
    {
        float height = _aircraft.transform.position.y;
        // With the maximum passed first, delta rises as height falls.
        float delta = Mathf.InverseLerp(_heightMax, _heightMin, height);

        _aircraft.Throttle = Mathf.Lerp(_minThrottle, _maxThrottle, delta);
    }
	#endregion
}
