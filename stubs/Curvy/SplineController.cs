// Stand-in for the Curvy spline asset's SplineController. It is not the real asset: a small working
// replacement that moves its transform along a CurvySpline at Speed units per second.
using UnityEngine;

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : MonoBehaviour
    {
        public CurvySpline Spline;

        // Units per second along the spline; negative moves back toward tf 0.
        public float Speed;

        private float _relativePosition;

        // Position on the spline as tf, clamped to 0..1.
        public float RelativePosition
        {
            get { return _relativePosition; }
            set { _relativePosition = Mathf.Clamp01(value); }
        }

        private void Start()
        {
            transform.position = Spline.Interpolate(RelativePosition);
            UserAfterInit();
        }

        protected virtual void Update()
        {
            RelativePosition += Speed * Time.deltaTime / Spline.Length;
            transform.position = Spline.Interpolate(RelativePosition);
            UserAfterUpdate();
        }

        // Called once, after Start has placed the transform.
        protected virtual void UserAfterInit()
        {
        }

        // Called after each Update has moved the transform.
        protected virtual void UserAfterUpdate()
        {
        }
    }
}
