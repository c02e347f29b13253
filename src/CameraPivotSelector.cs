/*
 * Reparents a camera to one of several pivot transforms chosen by index and resets its local pose
 * so it sits exactly on the pivot; out-of-range indices are ignored.
 */
using UnityEngine;

public class CameraPivotSelector : MonoBehaviour
{
    [SerializeField]
    private Transform[] _pivots;
    [SerializeField]
    private Transform _camera;

    public void SetPivot(int index)
    {
        if (index < 0 || index > _pivots.Length - 1)
            return;

        _camera.parent = _pivots[index];
        _camera.localPosition = Vector3.zero;
        _camera.localRotation = Quaternion.identity;
        _camera.localScale = Vector3.one;
    }
}
