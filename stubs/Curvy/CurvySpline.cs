// Stand-in for the Curvy spline asset's CurvySpline. It is not the real asset: a small working
// replacement whose control points are its child transforms, in order, joined by straight
// segments. tf (0..1) runs over the whole length by distance.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        // Sum of the segment lengths.
        public float Length
        {
            get
            {
                float length = 0;
                for (int i = 1; i < transform.childCount; i++)
                    length += Vector3.Distance(transform.GetChild(i - 1).position, transform.GetChild(i).position);
                return length;
            }
        }

        // World position at tf (clamped to 0..1). With no control points, the spline's own position.
        public Vector3 Interpolate(float tf)
        {
            int count = transform.childCount;
            if (count == 0)
                return transform.position;
            if (count == 1)
                return transform.GetChild(0).position;

            int segment;
            float fraction;
            FindSegment(tf, out segment, out fraction);
            return Vector3.Lerp(transform.GetChild(segment).position, transform.GetChild(segment + 1).position, fraction);
        }

        // The T metadata of the segment's start point at tf, interpolated toward that of its end point.
        // Gives default(U) when there are no control points or the start point has no T.
        public U InterpolateMetadata<T, U>(float tf) where T : Component, ICurvyInterpolatableMetadata<U>
        {
            int count = transform.childCount;
            if (count == 0)
                return default(U);

            int segment = 0;
            float fraction = 0;
            if (count > 1)
                FindSegment(tf, out segment, out fraction);

            T start = transform.GetChild(segment).GetComponent<T>();
            if (start == null)
                return default(U);
            T end = count > 1 ? transform.GetChild(segment + 1).GetComponent<T>() : start;
            return start.Interpolate(end, fraction);
        }

        // Needs at least two control points. segment is the index of the segment's start point;
        // fraction is how far along that segment tf lies (0..1).
        private void FindSegment(float tf, out int segment, out float fraction)
        {
            int last = transform.childCount - 2;
            float distance = Mathf.Clamp01(tf) * Length;
            for (int i = 0; i <= last; i++)
            {
                float segmentLength = Vector3.Distance(transform.GetChild(i).position, transform.GetChild(i + 1).position);
                if (distance <= segmentLength || i == last)
                {
                    segment = i;
                    fraction = segmentLength > 0 ? Mathf.Clamp01(distance / segmentLength) : 0;
                    return;
                }
                distance -= segmentLength;
            }
            segment = 0;
            fraction = 0;
        }
    }
}
