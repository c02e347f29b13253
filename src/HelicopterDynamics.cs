using UnityEngine;
using System.Collections;

// Attach this script to the parent game object of the Helicopter Dynamics (Auto-level) duo
[RequireComponent(typeof(Rigidbody))]
public class HelicopterDynamics : MonoBehaviour
{
	private const float _moveSpeed = 500.0f; // Forward/Backward speed
	private const float _moveTime = 5.0f; // Time it takes to get to max speed

	private const float _heightSpeed = 170.0f; // Up/Down speed

	private const float _rotateSpeed = 50.0f; // Rotation speed
	private const float _rotateTime = 0.5f; // Time it takes to rotate to max speed

	private const float _lowerPitchLimit = 60.0f; // Limit in degrees
	private const float _upperPitchLimit = 300.0f; // Limit in degrees

	private const float _autoLandTime = 0.5f;

	private const float _heliRotateSpeed = 30.0f; // Forward/Backard tilt angle of the helicopter
	private const float _heliRotateTime = 0.5f; // Time it takes to rotate

	// Body of the helicopter that handles physics
	// Must be a child of this master game object
	[SerializeField]
	private Transform _stabilizer;

	// Visual body that handles nice "swag"
	// Must be also a child of this master game object
	[SerializeField]
	private Transform _helicopter;

	// Reference to the main camera. For auto level
	[SerializeField]
	private Transform _camera;

	private Rigidbody _rigidbody;

	private Vector3 _position = Vector3.zero;
	private Vector3 _targetPosition = Vector3.zero;
	private Vector3 _posSpeed = Vector3.zero;

	private Vector3 _rotation = Vector3.zero;
	private Vector3 _targetRotation = Vector3.zero;
	private Vector3 _rotSpeed = Vector3.zero;
	private Vector3 _stabilizerRotation = Vector3.zero;

	private Vector3 _stabilizationSpeed = Vector3.zero;

	private Vector3 _heliRotation = Vector3.zero;
	private Vector3 _heliTargetRotation = Vector3.zero;
	private Vector3 _heliSpeed = Vector3.zero;

	// Reference to the script that checks is the copter is grounded
	private GroundDetection _groundDetection;

	// ---- Inputs
	private bool _forward;
	private bool _backward;
	private bool _up;
	private bool _down;

	private float _move;
	private float _heightMove;
	private float _yaw;
	private float _pitch;

	public bool Forward { set { _forward = value; } }
	public bool Backward { set { _backward = value; } }
	public bool Up { set { _up = value; } }
	public bool Down { set { _down = value; } }

	public float Yaw { set { _yaw = value; } }
	public float Pitch { set { _pitch = value; } }
	// ---- 

	// ---- Properties
	public GroundDetection GroundDetectionComponent { get { return _groundDetection; } }

	// ---- Public functions

	// Teleports the helicopter and adjusts it to initial position
	public void Teleport(Vector3 newPosition, Quaternion newRotation)
	{
		// Take care of the main body
		transform.position = GetLandingPosition(newPosition);
		transform.rotation = Quaternion.identity;
		_posSpeed = Vector3.zero;
		_rotSpeed = Vector3.zero;

		// And the visual 
		_stabilizer.rotation = newRotation;

		// Finally, need to reposition the camera too
		_camera.position = newPosition;
		_camera.rotation = newRotation;

		// Land the aircraft
		StartCoroutine(AutoLand());
	}

	private Vector3 GetLandingPosition(Vector3 position)
	{
		RaycastHit rh;
		// Casts straight down to the first collider below; with nothing below, the requested
		// position is kept unchanged.
		if (Physics.Raycast(position, Vector3.down, out rh)) {
			return rh.point;
		}
		return position;
	}

	private IEnumerator AutoLand()
	{
		// Holds the down input for _autoLandTime seconds; Update turns it into downward movement
		// only while not grounded.
		_down = true;
		yield return new WaitForSeconds(_autoLandTime);
		_down = false;
	}

	// ---- MonoBehaviour API

	void Start()
	{
		_groundDetection = GetComponentInChildren<GroundDetection>();
		if (_groundDetection == null) {
			Debug.LogError("No ground detection.");
			// Disabling stops Update and FixedUpdate, which would otherwise dereference the
			// missing ground detection every frame.
			this.enabled = false;
		}

		// Make sure that this transform is always neutral
		// Because otherwise totally dumb crushes happen
		transform.rotation = Quaternion.identity;

		_rigidbody = GetComponent<Rigidbody>();

		// Init positions if variables
		_targetPosition = transform.position;
		// Target rotation starts from the identity set above, so it is all zeros.
		_targetRotation = transform.rotation.eulerAngles;

		_position = transform.position;
		_stabilizerRotation = transform.rotation.eulerAngles;
		_rotation = _stabilizer.rotation.eulerAngles;

		_heliRotation = _helicopter.localRotation.eulerAngles;
	}

	/// <summary>
	/// Inputs become -1, 0 or 1 here; movement inputs are ignored while grounded, but up is always
	/// allowed so the aircraft can take off.
	/// </summary>
	void Update()
	{
		// Since it will take time to achieve the max move speed we will have to set a value between 0 and 1
		if (_forward && !_groundDetection.IsGrounded) {
			_move = 1.0f;
		} else if (_backward && !_groundDetection.IsGrounded) {
			_move = -1.0f;
		} else {
			_move = 0.0f;
		}

		// The same applies for the movement up and down
		// Up is unlimited, down is limited by the collision detection
		if (_up) {
			_heightMove = 1.0f;
		} else if (_down && !_groundDetection.IsGrounded) {
			_heightMove = -1.0f;
		} else {
			_heightMove = 0.0f;
		}
	}

	void FixedUpdate()
	{
		// Fresh state is read from the transforms every physics step, so smoothing starts from
		// where physics actually left the bodies.
		_position = transform.position;
		_stabilizerRotation = transform.rotation.eulerAngles;
		_rotation = _stabilizer.localRotation.eulerAngles;

		_heliRotation = _helicopter.localRotation.eulerAngles;

		// Update movement
		UpdatePosition();

		// And rotation
		UpdateRotation();

		// Apply changes in movement
		ApplyUpdates();
	}

	// ---- Private functions

	private void UpdatePosition()
	{
		// Update the target position with inputs
		_targetPosition = _position + _stabilizer.forward * _moveSpeed * _move
			+ Vector3.up * _heightSpeed * _heightMove;

		// Target tilt of the helicopter according to its forward/backward movements
		_heliTargetRotation.x = _heliRotateSpeed * _move;
	}

	/// <summary>
	/// Pitch and yaw add up to 50 degrees onto the current angle each step, so full input keeps the
	/// target running ahead.
	/// </summary>
	private void UpdateRotation()
	{
		// Update target rotation according to inputs
		_targetRotation.x = _rotation.x + _rotateSpeed * -_pitch;
		_targetRotation.y = _rotation.y + _rotateSpeed * _yaw;

		_heliTargetRotation.z = -_heliRotateSpeed * _yaw;

		// Make sure that the Pitch doesn't go upside down
		if (_targetRotation.x < 180.0f && _targetRotation.x > _lowerPitchLimit) {
			_targetRotation.x = _lowerPitchLimit;
		} else if (_targetRotation.x > 180.0f && _targetRotation.x < _upperPitchLimit) {
			_targetRotation.x = _upperPitchLimit;
		}

	}

	private void ApplyUpdates()
	{
		// With a target up to 500 units ahead and a 5 second damp, speed builds gradually instead
		// of jumping.
		_position = Vector3.SmoothDamp(_position, _targetPosition, ref _posSpeed, _moveTime);
		// Update movement

		_rigidbody.MovePosition(_position);

		// While grounded only position is applied; leveling, stabilizer turning and visual tilt
		// freeze until lift-off.
		if (_groundDetection.IsGrounded) {
			return;
		}
		// Update stabilizer rotation to auto-level
		_stabilizerRotation.x = Mathf.SmoothDampAngle(_stabilizerRotation.x,
			0.0f, ref _stabilizationSpeed.x, _rotateTime);
		_stabilizerRotation.y = Mathf.SmoothDampAngle(_stabilizerRotation.y,
			0.0f, ref _stabilizationSpeed.y, _rotateTime);
		_stabilizerRotation.z = Mathf.SmoothDampAngle(_stabilizerRotation.z,
			0.0f, ref _stabilizationSpeed.z, _rotateTime);
		_rigidbody.MoveRotation(Quaternion.Euler(_stabilizerRotation));

		// Plain SmoothDamp, not the angle version, so a target past 360 or below 0 is not wrapped.
		_rotation = Vector3.SmoothDamp(_rotation, _targetRotation, ref _rotSpeed, _rotateTime);
		_stabilizer.localRotation = Quaternion.Euler(_rotation);

		// Apply visual rotation of the helicopter
		_heliRotation.x = Mathf.SmoothDampAngle(_heliRotation.x,
			_heliTargetRotation.x, ref _heliSpeed.x, _rotateTime);
		_heliRotation.y = Mathf.SmoothDampAngle(_heliRotation.y,
			_heliTargetRotation.y, ref _heliSpeed.y, _rotateTime);
		_heliRotation.z = Mathf.SmoothDampAngle(_heliRotation.z,
			_heliTargetRotation.z, ref _heliSpeed.z, _rotateTime);
		_helicopter.localRotation = Quaternion.Euler(_heliRotation);
	}
}
