/*
 * Eases the aircraft's elevator toward 0.6 when the nose angle exceeds 5 degrees and toward 0.4
 * otherwise, smoothing each physics step over about one second.
 */
using UnityEngine;

public class AutoStabilizer : MonoBehaviour
{
    private const float _minElevator = 0.4f;
    private const float _maxElevator = 0.6f;
    private const float _timeFromMinToMax = 1f;

    private Aircraft _aircraft;
    private float _currentElevatorSpeed;
    private float _targetPitch = 5f;

    void Start()
    {
        _aircraft = GetComponent<Aircraft>();
    }

    void FixedUpdate()
    {
        float angle = CenterAngle(transform.rotation.eulerAngles.x);

        float target = _minElevator;

        if (angle > _targetPitch)
        {
            target = _maxElevator;
        }

        _aircraft.Elevator = Mathf.SmoothDamp(_aircraft.Elevator, target,
            ref _currentElevatorSpeed, _timeFromMinToMax);
    }

	#region methods
    /// <summary>
    /// Maps 0–360 Euler output to the -180..180 range, so 350 becomes -10 and 30 stays 30.
    /// </summary>
    private float CenterAngle(float angle)
    {
        if (angle > 180f)
        {
            angle -= 360f;
        }

        return angle;
    }
	#endregion
}
