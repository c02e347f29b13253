/*
 * While throttle is at least 0.1, adds two torques each physics step: a yaw about world up and a
 * roll about the plane's forward axis. Both scale with how far the plane is banked and how level
 * its nose is.
 */
using UnityEngine;

public class FlightAssist : MonoBehaviour
{
    private const float _turnAssistStrength = 2000f;
    private const float _autoLevelStrength = 3000f;
    private const float _minThrottle = 0.1f;
    private const float _pitchLimit = 60f;
    private const float _rollLimit = 90f;

    private Aircraft _aircraft;
    private Rigidbody _rigidbody;

    void Start()
    {
        _aircraft = GetComponent<Aircraft>();
        _rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Check if the throttle has enough power to keep flying
        if (_aircraft.Throttle < _minThrottle)
            return;

        // Get the pitch and roll
        float pitch = CenterAngle(transform.localRotation.eulerAngles.x);
        pitch = Mathf.Abs(pitch);
        // The pitch factor is 1 when level and falls to 0 at 60° up or down, so 30° gives 0.5.
        pitch = Mathf.InverseLerp(_pitchLimit, 0f, pitch);

        float roll = CenterAngle(transform.localRotation.eulerAngles.z);
        roll = Mathf.Clamp(roll, -_rollLimit, _rollLimit);
        // The roll factor runs from -1 at a +90° bank to +1 at -90° and is clamped beyond that, so
        // a 45° bank gives -0.5.
        roll /= -_rollLimit;

        // Apply the turn assist tourque
        _rigidbody.AddTorque(Vector3.up * pitch * roll *
            _turnAssistStrength * Time.deltaTime,
            ForceMode.Acceleration);

        // Apply the auto-leveller tourqe
        _rigidbody.AddTorque(transform.forward * pitch * roll *
            _autoLevelStrength * Time.deltaTime,
            ForceMode.Acceleration);
    }

    /// <summary>
    /// Maps 0–360 Euler output to -180..180, so 350 becomes -10.
    /// </summary>
    private float CenterAngle(float angle)
    {
        if (angle > 180f)
        {
            angle -= 360f;
        }

        return angle;
    }
}
