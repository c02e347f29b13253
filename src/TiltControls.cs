/*
 * Each physics step, reads the accelerometer and turns it into horizontal and vertical tilt
 * values, each clamped to ±60 degrees and divided by 60 so they fall within -1 to 1. Calibrate
 * replaces the reference vector that vertical tilt is measured against.
 */
using UnityEngine;

public class TiltControls : MonoBehaviour
{
    private Vector2 _offsetZY = new Vector2(-0.5f, 0.5f);
    private const float _hardLimit = 60f;
    private float _xSpeed;
    private float _zySpeed;


    private float _xAngle;
    public float HorizontalTurn { get { return _xAngle; } }

    private float _zyAngle;
    public float VerticalTurn { get { return _zyAngle; } }

    private void FixedUpdate()
    {
        Vector3 acceleration = Input.acceleration;
        _xAngle = ProcessHorizontalTurn(acceleration.x);
        _xAngle = Mathf.Clamp(_xAngle, -_hardLimit, _hardLimit);
        _xAngle /= _hardLimit;

        _zyAngle = ProcessVerticalTurn(acceleration.z, acceleration.y);
        _zyAngle = Mathf.Clamp(_zyAngle, -_hardLimit, _hardLimit);
        _zyAngle /= _hardLimit;
    }

    private float ProcessHorizontalTurn(float x)
    {
        // Clamping keeps Acos defined. For example, x=0 gives 90-90=0, and x=1 gives 90, which
        // FixedUpdate clamps to 60 and scales to 1.
        x = Mathf.Clamp(x, -1, 1);
        x = Mathf.Acos(x);
        x *= Mathf.Rad2Deg;
        return 90 - x;
    }

    private float ProcessVerticalTurn(float z, float y)
    {
        float angle = Vector2.Angle(_offsetZY, new Vector2(z, y));
        // Vector2.Angle is unsigned, from 0 to 180, so this yields -90 to 90, with 0 when the
        // reading is perpendicular to the reference.
        angle -= 90;
        return angle;
    }

    public void Calibrate()
    {
        Vector3 acceleration = Input.acceleration;
        _offsetZY = new Vector2(acceleration.y, -acceleration.z);
    }
}
