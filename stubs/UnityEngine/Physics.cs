// Stand-in for the Unity engine's physics: not the engine. Rigidbody moves its transform and
// gathers torque; no forces are simulated. Collisions and triggers are delivered by the host side
// with GameObject.SendMessage; Physics.Raycast meets enabled BoxColliders, taken as axis-aligned
// boxes.
using System;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 angularVelocity;

        /// <summary>
        /// Reading and writing go straight to the transform; in Unity a position set here reaches
        /// the transform only after the next physics step.
        /// </summary>
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        /// <summary>
        /// Moves the transform at once; Unity moves the body during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }

        /// <summary>
        /// Turns the transform at once; Unity applies the rotation at the next physics step.
        /// </summary>
        public void MoveRotation(Quaternion rotation)
        {
            transform.rotation = rotation;
        }

        /// <summary>
        /// A continuous torque (Force, Acceleration) acts over the fixed step; an instant one at
        /// once. The body's inertia is taken as one.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            bool continuous = mode == ForceMode.Force || mode == ForceMode.Acceleration;
            angularVelocity += continuous ? torque * Time.fixedDeltaTime : torque;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public struct ContactPoint
    {
        public ContactPoint(Collider thisCollider, Collider otherCollider)
        {
            this.thisCollider = thisCollider;
            this.otherCollider = otherCollider;
        }

        public Collider thisCollider { get; }
        public Collider otherCollider { get; }
    }

    /// <summary>
    /// What OnCollisionEnter receives; the host fills the contacts.
    /// </summary>
    public class Collision
    {
        public Collision(params ContactPoint[] contacts)
        {
            this.contacts = contacts;
        }

        public ContactPoint[] contacts { get; }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        }

        /// <summary>
        /// The nearest box the ray meets within the distance. A box that holds the ray's origin is
        /// not met, as Unity documents.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            if (ray.direction.magnitude == 0f) { return false; }
            float nearest = maxDistance;
            foreach (GameObject go in EngineLoop.Objects)
            {
                if (!go.activeInHierarchy) { continue; }
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (box.enabled && Enter(ray, box, out float distance) && distance <= nearest)
                    {
                        nearest = distance;
                        hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, distance = distance, collider = box };
                    }
                }
            }
            return hitInfo.collider != null;
        }

        private static bool Enter(Ray ray, BoxCollider box, out float distance)
        {
            Vector3 scale = box.transform.lossyScale;
            Vector3 center = box.transform.position + Vector3.Scale(scale, box.center);
            Vector3 half = Vector3.Scale(scale, box.size) * 0.5f;
            float[] o = { ray.origin.x - center.x, ray.origin.y - center.y, ray.origin.z - center.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0f)
                {
                    if (Math.Abs(o[i]) > h[i]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i];
                float t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0f;
        }
    }
}
