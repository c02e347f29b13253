/*
 * Moves a rigidbody in steps from key or button input. Each call sets a target 50 units up,
 * forward or back, or a target rotation 30 degrees left or right, measured from the current pose.
 * FixedUpdate then eases the body toward those targets over about half a second. A held key
 * re-aims the target every frame, so the body keeps moving instead of stopping after one step. A
 * child helicopter model is leaned toward an angle while moving or turning, and that lean returns
 * to zero when the keys are released.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class FakeControl2 : MonoBehaviour
{
    private const float _moveSpeed = 50f;
    private const float _moveTime = 0.5f;
    private const float _rotateSpeed = 30f;
    private const float _rotateTime = 0.5f;

    private const float _heliRotateSpeed = 30f;
    private const float _heliRotateTime = 0.5f;

    private Rigidbody _rigidbody;
    private float _posXSpeed;
    private float _posYSpeed;
    private float _posZSpeed;
    private float _rotXSpeed;
    private float _rotYSpeed;
    private float _rotZSpeed;

    [SerializeField]
    private Transform _helicopter;
    private float _heliXSpeed;
    private float _heliYSpeed;
    private float _heliZSpeed;

    private Vector3 _targetPosition = Vector3.zero;
    private Quaternion _targetRotation = Quaternion.identity;

    /// <summary>
    /// Local Euler lean for the helicopter model; only x and z are ever set, so y stays 0.
    /// </summary>
    private Vector3 _heliTargetRotation = Vector3.zero;


	#region fake_controls_button_callbacks
    /// <summary>
    /// MoveUp leaves the helicopter lean untouched, so Space keeps whatever x lean was last set.
    /// </summary>
    public void MoveUp()
    {
        _targetPosition = transform.position + transform.up * _moveSpeed;
    }

    public void MoveForward()
    {
        _targetPosition = transform.position + transform.forward * _moveSpeed;

        // Forward sets a +30° lean about x, and backward sets -30°.
        _heliTargetRotation.x = _heliRotateSpeed;
    }

    public void MoveBackward()
    {
        _targetPosition = transform.position + transform.forward * -_moveSpeed;

        _heliTargetRotation.x = -_heliRotateSpeed;
    }

    public void TurnLeft()
    {
        // Multiplying on the right turns about the body's own up axis, 30° per call.
        _targetRotation = transform.rotation *
            Quaternion.Euler(0f, -_rotateSpeed, 0f);

        _heliTargetRotation.z = _heliRotateSpeed;
    }

    public void TurnRight()
    {
        _targetRotation = transform.rotation *
            Quaternion.Euler(0f, _rotateSpeed, 0f);

        _heliTargetRotation.z = -_heliRotateSpeed;
    }
	#endregion

    void Start()
    {
        _rigidbody = GetComponent<Rigidbody>();
        // Starting the targets at the current pose stops the body sliding toward the origin on the
        // first step.
        _targetPosition = transform.position;
        _targetRotation = transform.rotation;
    }

	/// <summary>
	/// Space, W and S are checked in that order and only one acts, and likewise A before D; with
	/// neither forward nor back held, that lean axis returns to zero.
	/// </summary>
	void Update () {
		if(Input.GetKey(KeyCode.Space)){
			MoveUp();
		}
		else if(Input.GetKey(KeyCode.W)){
    		MoveForward();
        }
		else if(Input.GetKey(KeyCode.S)){
			MoveBackward();
		}
		else{
			_heliTargetRotation.x = 0;
		}

		if(Input.GetKey(KeyCode.A)){
			TurnLeft();
		}
		else if(Input.GetKey(KeyCode.D)){
			TurnRight();
		}
		else{
			_heliTargetRotation.z = 0;
		}

	}

    void FixedUpdate()
    {
        // Move
        Vector3 pos = _rigidbody.position;

        // Each axis eases separately with its own stored velocity over _moveTime (0.5 s), while
        // the target leads by 50 units.
        pos.x = Mathf.SmoothDamp(pos.x, _targetPosition.x,
            ref _posXSpeed, _moveTime);
        pos.y = Mathf.SmoothDamp(pos.y, _targetPosition.y,
            ref _posYSpeed, _moveTime);
        pos.z = Mathf.SmoothDamp(pos.z, _targetPosition.z,
            ref _posZSpeed, _moveTime);

        _rigidbody.MovePosition(pos);

        // Rotate
        Vector3 rot = _rigidbody.rotation.eulerAngles;
        Vector3 targetEulerAngles = _targetRotation.eulerAngles;

        // Rotation also eases over _moveTime, and SmoothDampAngle wraps differences so 359 and -1
        // meet by the short way.
        rot.x = Mathf.SmoothDampAngle(rot.x, targetEulerAngles.x,
            ref _rotXSpeed, _moveTime);
        rot.y = Mathf.SmoothDampAngle(rot.y, targetEulerAngles.y,
            ref _rotYSpeed, _moveTime);
        rot.z = Mathf.SmoothDampAngle(rot.z, targetEulerAngles.z,
            ref _rotZSpeed, _moveTime);

        _rigidbody.MoveRotation(Quaternion.Euler(rot));

        // Helicopter rotation
        Vector3 heliRot = _helicopter.localRotation.eulerAngles;

        // The lean is applied as a local rotation, so the model tilts relative to the body, easing
        // over 0.5 s.
        heliRot.x = Mathf.SmoothDampAngle(heliRot.x, _heliTargetRotation.x,
            ref _heliXSpeed, _heliRotateTime);
        heliRot.y = Mathf.SmoothDampAngle(heliRot.y, _heliTargetRotation.y,
            ref _heliYSpeed, _heliRotateTime);
        heliRot.z = Mathf.SmoothDampAngle(heliRot.z, _heliTargetRotation.z,
            ref _heliZSpeed, _heliRotateTime);

        _helicopter.localRotation = Quaternion.Euler(heliRot);
    }	
}
