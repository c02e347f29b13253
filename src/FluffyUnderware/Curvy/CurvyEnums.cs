using FluffyUnderware.DevTools;
using UnityEngine;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Connection heading mode
    /// </summary>
    public enum ConnectionHeadingEnum
    {
        /// <summary>
        /// Minus, Sharp and Plus map to -1, 0 and 1, which can serve as a sign; Auto is 2.
        /// </summary>
        Minus = -1,
        Sharp = 0,
        Plus = 1,
        Auto = 2
    }

    /// <summary>
    /// Bezier Mode
    /// </summary>
    public enum CurvyBezierModeEnum
    {
        /// <summary>
        /// Nothing newly added
        /// </summary>
        None = 0,
        /// <summary>
        /// Add new CP's in spline direction
        /// </summary>
        Direction = 1,
        /// <summary>
        /// Add new CP's depending on size of spline until now
        /// </summary>
        Length = 2,
        /// <summary>
        /// When connecting another spline, bezier mode will be switched to 'Length'
        /// </summary>
        Connections = 4
    }

    /// <summary>
    /// Spline Clamping Mode
    /// </summary>
    public enum CurvyClamping
    {
        /// <summary>
        /// CurvyPositionInSpline.TF values are clamped to 0 and 1
        /// </summary>
        Clamp,
        /// <summary>
        /// CurvyPositionInSpline.TF values wrap around 1 to 0 and vice versa
        /// </summary>
        Loop,
        /// <summary>
        /// CurvyPositionInSpline.TF values wrap around 1 to 1 and 0 to 0
        /// </summary>
        PingPong
    }

    /// <summary>
    /// Interpolation Method
    /// </summary>
    public enum CurvyInterpolation
    {
        /// <summary>
        /// Linear
        /// </summary>
        Linear = 0,
        /// <summary>
        /// CatmullRom
        /// </summary>
        CatmullRom = 1,
        /// <summary>
        /// TCB
        /// </summary>
        TCB = 2,
        /// <summary>
        /// Bezier (isn't run-time updatable)
        /// </summary>
        Bezier = 3
    }

    /// <summary>
    /// Orientation Mode
    /// </summary>
    public enum CurvyOrientation
    {
        /// <summary>
        /// AxisOrientation not used
        /// </summary>
        None = 0,
        /// <summary>
        /// Use up vector from CPs
        /// </summary>
        Dynamic = 1,
        /// <summary>
        /// AxisOrientation defined at spline level
        /// </summary>
        Static = 2,
    }

    /// <summary>
    /// Orientation Swirl Mode
    /// </summary>
    public enum CurvyOrientationSwirl
    {
        /// <summary>
        /// Swirl may apply per segment, per anchor group, or per anchor group in absolute form.
        /// </summary>
        None = 0,
        Segment = 1,
        AnchorGroup = 2,
        AnchorGroupAbs = 3
    }

    /// <summary>
    /// Plane Definition
    /// </summary>
    public enum CurvyPlane
    {
        /// <summary>
        /// Names the two axes that span the plane; values 0 to 2.
        /// </summary>
        XY = 0,
        XZ = 1,
        YZ = 2
    }

    /// <summary>
    /// Build Position Mode
    /// </summary>
    public enum CurvyPositionMode
    {
        /// <summary>
        /// Relative positions are fractions of the spline; WorldUnits are distances.
        /// </summary>
        Relative,
        WorldUnits
    }

    /// <summary>
    /// Repeating order
    /// </summary>
    public enum CurvyRepeatingOrderEnum
    {
        /// <summary>
        /// Order in which repeated items are chosen.
        /// </summary>
        Random,
        Row
    }

    /// <summary>
    /// Gizmo Mode
    /// </summary>
    [System.Flags]
    public enum CurvySplineGizmos
    {
        /// <summary>
        /// Curve begins at 2, so bit 1 is unused.
        /// </summary>
        None = 0, 
        Curve = 2, 
        Approximation = 4, 
        Tangents = 8, 
        Orientation = 16,
        Labels = 32,
        /// <summary>
        /// UserValues and Metadata share the value 64, so either name tests the same bit.
        /// </summary>
        [System.Obsolete("Use Metadata instead")]
        UserValues = 64, 
        Metadata = 64,
        Bounds = 128,
        /// <summary>
        /// All is 65535, which sets every bit up to the 16th and includes all of the flags above.
        /// </summary>
        All = 65535
    }

    /// <summary>
    /// Update Method
    /// </summary>
    public enum CurvyUpdateMethod
    {
        /// <summary>
        /// Update() method
        /// </summary>
        Update,
        /// <summary>
        /// LateUpdate() method
        /// </summary>
        LateUpdate,
        /// <summary>
        /// FixedUpdate() method
        /// </summary>
        FixedUpdate
    }
}

#pragma warning disable 0612
/// <summary>
/// Kept only for compatibility; warning 0612 is suppressed around it.
/// </summary>
[System.Obsolete]
public enum CurvyInitialUpDefinition
{
    ControlPoint = 0,
    MinAxis = 1,
}
#pragma warning restore 0612
