/*
 * Lifts a spline controller by a height read from HeightMetadata at its current relative position,
 * applied once after initialization and again after each update.
 */
using UnityEngine;
using FluffyUnderware.DevTools;
using FluffyUnderware.Curvy.Controllers;


namespace FluffyUnderware.Curvy.Examples
{
    public class MetaDataController : SplineController
    {
        [RangeEx(0, 30)]
        [SerializeField]
        [Section("MetaController", order = 100)]
        float m_MaxHeight = 5;


        public float MaxHeight
        {
            get { return m_MaxHeight; }
            set
            {
                if (m_MaxHeight != value)
                {
                    m_MaxHeight = value;
                }
            }
        }

        protected override void UserAfterInit()
        {
            setHeight();
        }

        protected override void UserAfterUpdate()
        {
            setHeight();
        }

        void setHeight()
        {
            var h = Spline.InterpolateMetadata<HeightMetadata, float>(RelativePosition);
            // Translate is relative, so e.g. h = 0.4 and MaxHeight 5 add 2 world units upward on
            // top of the position held after the update.
            transform.Translate(0, h * MaxHeight, 0, Space.World);
        }
    }
}
