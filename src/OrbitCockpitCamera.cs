using UnityEngine;

public class OrbitCockpitCamera : MonoBehaviour
{
	/// <summary>
	/// Dragging half the screen height away from the start point gives the full 179 degree turn.
	/// </summary>
	private const float _maxDisplacementFactor = 0.5f; // 0.0 - 1.0 (%)
	private const float _maxAngle = 179.0f; // Degrees	
	private const float _turnSpeed = 360.0f; // degrees per second

	private float _maxDisplacement;

	private Vector2 _initialFingerPosition = Vector2.zero;
	private Quaternion _initialRot = Quaternion.identity;
	private Quaternion _targetRot = Quaternion.identity;

	// ----- MonoBehaviour API

	void Start()
	{
		_maxDisplacement = Screen.height * _maxDisplacementFactor;
		_initialRot = transform.localRotation;
		_targetRot = _initialRot;
	}

	void Update()
	{
		// Return smoothly to the initial rotation
		transform.localRotation = Quaternion.RotateTowards(transform.localRotation,
			_targetRot, _turnSpeed * Time.deltaTime);
	}

	// ------ API

	public void OnBeginDrag()
	{
		if (!gameObject.activeInHierarchy) {
			return; // Ignore desactivated camera
		}

		_initialFingerPosition = Input.mousePosition; // Record initial finger position
	}

	public void OnDrag()
	{
		if (!gameObject.activeInHierarchy) {
			return; // Ignore desactivated camera
		}

		// Measured from the drag start, not the previous frame, so the angle follows the total
		// finger travel.
		Vector2 displacement = (Vector2)Input.mousePosition // Calculate displacement
			- _initialFingerPosition;

		// Calculate angles
		displacement.x = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, displacement.x);
		displacement.y = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, displacement.y);

		// Zero displacement maps to 0.5 and then to 0 degrees; travel beyond _maxDisplacement
		// clamps at ±179.
		displacement.x = Mathf.Lerp(-_maxAngle, _maxAngle, displacement.x);
		displacement.y = Mathf.Lerp(-_maxAngle, _maxAngle, displacement.y);

		// Update rotation
		transform.localRotation = _initialRot * Quaternion.Euler(
			-displacement.y, displacement.x, 0.0f);

		// Also, save this rotation as the target rotation
		// so that the camera returns to this position
		_targetRot = transform.localRotation;
	}

	public void OnEndDrag()
	{
		if (!gameObject.activeInHierarchy) {
			return; // Ignore desactivated camera
		}

		// Update then turns back to the rest pose at 360 degrees per second.
		_targetRot = _initialRot;
	}
}
