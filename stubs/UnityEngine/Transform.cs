// Stand-in for the Unity engine's Transform and RectTransform: not the engine. World values
// follow the parent's position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        private Vector3 _localPosition = Vector3.zero;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;
        private Transform _parent;
        private readonly List<Transform> _children = new List<Transform>();

        internal List<Transform> Children { get { return _children; } }

        /// <summary>
        /// Setting the parent keeps the world position and rotation, as in Unity.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (_parent != null) { _parent._children.Remove(this); }
            _parent = newParent;
            if (newParent != null) { newParent._children.Add(this); }
            // Only world position and rotation are kept here, and localScale is left as it was,
            // whereas Unity also changes localScale so that the world scale stays the same.
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            EngineLoop.RefreshActive(this);
        }

        public int childCount { get { return _children.Count; } }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Vector3 lossyScale
        {
            get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
        }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { _localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0f) { rotation = Quaternion.LookRotation(direction, worldUp); }
        }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            Vector3 translation = new Vector3(x, y, z);
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
    }

    /// <summary>
    /// The transform of a UI object, placed by its anchored position.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
    }
}
