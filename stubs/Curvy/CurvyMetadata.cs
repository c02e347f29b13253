// Stand-in for the Curvy spline asset's metadata base types. It is not the real asset: only the
// marker interface and the base class that metadata components on control points derive from.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public interface ICurvyMetadata
    {
    }

    // A component on a control point (a child of a CurvySpline) that carries metadata.
    public class CurvyMetadataBase : MonoBehaviour, ICurvyMetadata
    {
    }
}
