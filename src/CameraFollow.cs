/*
 * Keeps the camera at a pivot point looking at a target every frame. While a drag is active it
 * rotates the camera from the rotation saved at drag start, by angles taken from how far the
 * pointer has moved, replacing that frame's look-at. OnBeginDrag and OnEndDrag have to be called
 * from outside to start and stop this.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private const float _maxDisplacementFactor = 0.5f;
    private const float _maxAngle = 180f;
    private const float _maxVAngle = 90f;

    public Transform Target;
    public Transform Pivot;

    private float _maxDisplacement;

    private Vector2 _startPos = Vector2.zero;
    private bool _dragging;

    private Quaternion _initialRot = Quaternion.identity;

	#region unity_methods
    void Start()
    {
        // Half the screen height of pointer travel maps to a full 180° turn.
        _maxDisplacement = Screen.height * _maxDisplacementFactor;
    }

    void Update()
    {
        transform.position = Pivot.position;
        transform.LookAt(Target, Vector3.up);

        if (_dragging)
        {
            _OnDrag();
        }
    }
	#endregion

    public void OnBeginDrag()
    {
        _startPos = Input.mousePosition;
        _initialRot = transform.rotation;
        _dragging = true;
    }

    public void OnEndDrag()
    {
        _dragging = false;
    }

    private void _OnDrag()
    {
        Vector2 newPos = (Vector2)Input.mousePosition - _startPos;

        newPos.x = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, newPos.x);
        newPos.y = Mathf.InverseLerp(-_maxDisplacement, _maxDisplacement, newPos.y);

        // On a 1000-pixel-high screen the limit is 500 pixels, so a 250-pixel move right becomes
        // 0.75 and then 90°; beyond 500 pixels InverseLerp clamps, capping the angle at 180°.
        newPos.x = Mathf.Lerp(-_maxAngle, _maxAngle, newPos.x);
        newPos.y = Mathf.Lerp(-_maxAngle, _maxAngle, newPos.y);
        // Vertical rotation reaches this ±90° cap after a quarter of the screen height of travel.
        newPos.y = Mathf.Clamp(newPos.y, -_maxVAngle, _maxVAngle);

        transform.rotation = _initialRot;
        transform.rotation *= Quaternion.AngleAxis(newPos.x, Vector3.up);
        transform.rotation *= Quaternion.AngleAxis(-newPos.y, Vector3.right);
    }
}
