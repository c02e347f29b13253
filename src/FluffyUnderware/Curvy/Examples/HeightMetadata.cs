/*
 * Stores a height in the range 0 to 1 as spline metadata and blends it between neighbouring
 * points, so a controller can read a smoothly varying height along the spline.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.DevTools;

namespace FluffyUnderware.Curvy.Examples
{
    public class HeightMetadata : CurvyMetadataBase, ICurvyInterpolatableMetadata<float>
    {
        [SerializeField]
        [RangeEx(0, 1, "", "", Slider = true)]
        float m_Height;

        // ---------------------------------------------------------------
        // ICurvyInterpolatableMetadata Member
        // ---------------------------------------------------------------

        public object Value
        {
            get { return m_Height; }
        }        
        public float Interpolate(ICurvyMetadata b, float f)
        {
			return (float)InterpolateObject (b,f);
        }
        public object InterpolateObject(ICurvyMetadata b, float f)
        {
			// If b is not a HeightMetadata, the own height comes back unchanged; otherwise, e.g.
			// 0.2 and 0.6 at f = 0.5 give 0.4.
			HeightMetadata t = b as HeightMetadata;
			if (t != null)
                return Mathf.Lerp((float)Value, (float)t.Value, f);
			else
				return Value;
        }


 
   }
}
