namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Collider Type
    /// </summary>
    public enum CGColliderEnum
    {
        /// <summary>
        /// Kind of collider added to the generated mesh.
        /// </summary>
        None,
        Mesh,
        Box,
        Sphere
    }

    /// <summary>
    /// Keeps aspect of result mesh to <see cref="CGUVEnum"/>
    /// </summary>
    public enum CGKeepAspectMode
    {
        /// <summary>
        /// Off keeps the UVs as they are; ScaleU and ScaleV stretch a single axis to keep the
        /// aspect.
        /// </summary>
        Off,
        ScaleU,
        ScaleV
    }

    /// <summary>
    /// Reference origin and orientation
    /// </summary>
    public enum CGReferenceMode
    {
        /// <summary>
        /// Origin: Position of Spline / Segment
        /// Orientation: Up vector
        /// </summary>
        Source,
        /// <summary>
        /// Origin: Position of Generator GameObject
        /// Orientation: 0,1,0
        /// </summary>
        Self
    }

    /// <summary>
    /// UV Direction
    /// </summary>
    public enum CGUVEnum
    {
        U,
        V
    }

    /// <summary>
    /// 3-state Yes/No
    /// </summary>
    public enum CGYesNoAuto
    {
        /// <summary>
        /// Auto leaves the choice to the consumer.
        /// </summary>
        Yes,
        No,
        Auto
    }

}
