using UnityEngine;

// Attach to UI Button in order to switch camera
public class ChangeCamera : MonoBehaviour
{
	// Reference to the script of the camera
	public CameraFollow _camera;

	// Exterior
	public Transform _externalTarget; // External target
	public Transform _externalPivot; // External pivot

	// Interior
	public Transform _interiorTarget; // Internal target
	public Transform _interiorPivot; // Internal pivot

	// Status
	private bool _interiorActive;

	// ----- API

	public void Switch()
	{
		// Starts on the exterior view, so the first call moves to the cockpit.
		if (_interiorActive) {
			// Change to external
			_camera.Target = _externalTarget;
			_camera.Pivot = _externalPivot;

		} else {
			// Change to cockpit
			_camera.Target = _interiorTarget;
			_camera.Pivot = _interiorPivot;
		}

		// Update status
		_interiorActive = !_interiorActive;
	}
}
