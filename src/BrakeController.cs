/*
 * Turns a brake input into Rigidbody drag each physics step, gated by a downward ground check;
 * braking runs before the check, so each step uses the previous step's result.
 */
using UnityEngine;

public class BrakeController : MonoBehaviour
{
    [SerializeField] private bool _debugging;
    /// <summary>
    /// True only for an input of exactly 1; an input of 0.5 still sets drag to 0.5 but reports
    /// false.
    /// </summary>
    public bool IsBraking => _brakeInput == 1;
    public bool IsAllowedToBrake => _isAllowedToBrake;

    [SerializeField] private bool _isAllowedToBrake;
    [SerializeField] private float _distanceThreshold = 8f;
    private float _brakeInput;
    private Rigidbody _rigidBody;

    public void SetBrakeInput(float input)
    {
        _brakeInput = input;
    }

    public void SetAllowedToBrake(bool allowed)
    {
        _isAllowedToBrake = allowed;
    }

    private void Awake()
    {
        _rigidBody = GetComponent<Rigidbody>();
    }

    private void FixedUpdate()
    {
        if (_rigidBody == null) { return; }
        HandleBrake();
        CheckGround();
    }

    private void HandleBrake()
    {
        if (!_isAllowedToBrake) { return; }
        // When braking is disallowed, drag keeps its last value.
        _rigidBody.drag = _brakeInput;
    }

    private void CheckGround()
    {
        if (Physics.Raycast(transform.position, -Vector3.up, out RaycastHit hit))
        {
            // A ray that hits nothing leaves the flag unchanged; a hit exactly 8 away with the
            // default threshold disallows braking.
            _isAllowedToBrake = hit.distance < _distanceThreshold;
            if (_debugging) { Debug.DrawLine(transform.position, hit.point, Color.cyan); }
        }
    }
}
