/*
 * Flies a plane arcade-style: each physics step reads tilt input and a throttle slider, eases
 * pitch, yaw and roll toward angles set by that input, and moves the rigidbody straight along its
 * forward axis plus a downward drift that shrinks as throttle rises. Brake() ramps speed down to
 * zero and, once fully applied, sets a GenericCondition in the scene; StopBraking() restores tilt
 * input. Speed and altitude are written to two UI texts every step.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class Airplane : MonoBehaviour {
    [SerializeField]
    private Slider _throttleSlider;

    private Rigidbody _rigidbody;
    private TiltControls _tilt;
    /// <summary>
    /// Per-axis angular velocities that SmoothDampAngle updates by ref; they must persist between
    /// steps for the easing to stay smooth.
    /// </summary>
    private Vector3 _currentTurnSpeed = Vector3.zero;
    private Vector3 _turnTime = Vector3.zero;

    [SerializeField]
    private float _turnSpeed = 3.6f;
    [SerializeField]
    private float _minForwardSpeed = 2f;
    [SerializeField]
    private float _maxForwardSpeed = 10f;
    [SerializeField]
    public float _maxRollAngle = 15f;
    [SerializeField]
    private float _maxPitchAngle = 45f;
    [SerializeField]
    private float _maxYawAngle = 90f;

    private float _inputTurn;
    private float _inputPitch;

    private float _inputThrottle;
    private float _throttle;
    [SerializeField]
    private float _throttleAccelerationTime = 5f;
    private float _currentThrottleSpeed;

    [SerializeField]
    private float _breakSpeed = 0.2f;
    private bool _braking;
    /// <summary>
    /// Grows from 0 by _breakSpeed per second while braking and is reset to 0 only by StopBraking.
    /// </summary>
    private float _brakeRatio;

	[SerializeField]
	private float _downwardSpeed = 10f;

    private bool _landed;
    private float LandingSpeed;

    public Text SpeedText;
    public Text AltitudeText;

    public void Land()
    {
        _landed = true;
    }
    /// <summary>
    /// Freezes tilt input and starts the speed ramp-down in FixedUpdate.
    /// </summary>
    public void Brake()
    {
        _braking = true;
    }
    
    /// <summary>
    /// Resetting the ratio makes the next Brake() start again from full speed.
    /// </summary>
    public void StopBraking()
    {
        _braking = false;
        _brakeRatio = 0f;
    }

    public void IsLanding()
    {
    }

    //Start
    //
    //This sets everything up, dynamically calculating how long each turn will take.
    void Start()
    {
        _rigidbody = GetComponent<Rigidbody>();
        _tilt = GetComponent<TiltControls>();
        // With the defaults the smoothing times are 45/3.6 = 12.5 s for pitch, 90/3.6 = 25 s for
        // yaw and 15/3.6 ≈ 4.17 s for roll.
        _turnTime.x = _maxPitchAngle / _turnSpeed;
        _turnTime.y = _maxYawAngle / _turnSpeed;
        _turnTime.z = _maxRollAngle / _turnSpeed;

        // Seeding from the slider keeps the first throttle SmoothDamp from easing up from zero.
        _throttle = _throttleSlider.value;
    }

    void FixedUpdate()
    {
        ReadInput();

        Vector3 currentAngles = transform.rotation.eulerAngles;
        Vector3 targetAngles = Vector3.zero;
        Vector3 newAngles = Vector3.zero;

        // Pitch and roll targets are absolute, so centring the tilt levels the plane; yaw is
        // relative to the current heading, so a held turn keeps the heading moving. With inputTurn
        // 1, roll aims at -15° and yaw 90° past the current heading.
        targetAngles.x = -_inputPitch * _maxPitchAngle;
        targetAngles.y = currentAngles.y + _inputTurn * _maxYawAngle;
        targetAngles.z = -_inputTurn * _maxRollAngle;

        // SmoothDampAngle takes the shorter way round, so Euler values such as 350 and -10 are
        // treated as the same angle.
        newAngles.x = Mathf.SmoothDampAngle(
            currentAngles.x,
            targetAngles.x,
            ref _currentTurnSpeed.x,
            _turnTime.x
        );
        newAngles.y = Mathf.SmoothDampAngle(
            currentAngles.y,
            targetAngles.y,
            ref _currentTurnSpeed.y,
            _turnTime.y
        );
        newAngles.z = Mathf.SmoothDampAngle(
            currentAngles.z,
            targetAngles.z,
            ref _currentTurnSpeed.z,
            _turnTime.z
        );
        Quaternion targetRotation = Quaternion.Euler(newAngles);

        _rigidbody.MoveRotation(targetRotation);

        // Throttle eases toward the slider value over about _throttleAccelerationTime seconds
        // instead of jumping.
        _throttle = Mathf.SmoothDamp(_throttle, _inputThrottle,
            ref _currentThrottleSpeed, _throttleAccelerationTime);

        // With the 2–10 defaults, throttle 0.5 gives a speed of 6.
        float currentForwardSpeed = Mathf.Lerp(_minForwardSpeed,
            _maxForwardSpeed, _throttle);

        LandingSpeed = currentForwardSpeed;

        // At the default 0.2 per second the speed falls linearly to zero over 5 s; from then on
        // SetTrue is called every step, and FindObjectOfType needs a GenericCondition in the
        // scene.
        if (_braking)
        {
            _brakeRatio += Time.deltaTime * _breakSpeed;
            currentForwardSpeed = Mathf.Lerp(currentForwardSpeed, 0f, _brakeRatio);

            if (_brakeRatio >= 1f)
            {
				FindObjectOfType<GenericCondition>().SetTrue();
            }
        }

        // Position is set directly each step rather than through forces.
        Vector3 movementPerSecond = transform.forward * currentForwardSpeed *
            Time.deltaTime;
		// At throttle 0 the plane sinks _downwardSpeed (10) units per second and at full throttle
		// not at all; braking does not change this.
		Vector3 downwardMovementPerSecond = Vector3.down * (1.0f - _throttle) * _downwardSpeed * Time.deltaTime;

		Vector3 newPosition = transform.position + movementPerSecond + downwardMovementPerSecond;

        _rigidbody.MovePosition(newPosition);

        // Shown speed is twice the internal value with no decimals, so 6 shows as "12".
        SpeedText.text = (currentForwardSpeed * 2).ToString("##0");
        // The cast truncates toward zero: 12.9 shows 12 and -0.5 shows 0.
        AltitudeText.text = string.Empty + (int)transform.position.y;
    }

    //ReadInput
    //
    //Reads input from the tilt controls. Ignores input when in braking mode.
    private void ReadInput()
    {
        // The throttle is read even while braking; only tilt is frozen, so the plane keeps its
        // last turn and pitch inputs.
        _inputThrottle = _throttleSlider.value;

        if (_braking)
            return;

        _inputTurn = _tilt.HorizontalTurn;
        _inputPitch = _tilt.VerticalTurn;
    }
    /// <summary>
    /// Keyboard mapping for the same inputs: W gives pitch -1, S gives +1, A gives turn -1 and D
    /// gives +1; W wins over S and A wins over D when both are held.
    /// </summary>
    private void ReadKeyboard()
    {
        if (Input.GetKey(KeyCode.W))
        {
            _inputPitch = -1;
        }
        else if (Input.GetKey(KeyCode.S))
        {
            _inputPitch = 1f;
        }
        else
        {
            _inputPitch = 0f;
        }

        if (Input.GetKey(KeyCode.A))
        {
            _inputTurn = -1f;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            _inputTurn = 1f;
        }
        else
        {
            _inputTurn = 0f;
        }
    }
}
