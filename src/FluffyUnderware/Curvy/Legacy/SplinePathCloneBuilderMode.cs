namespace FluffyUnderware.Curvy.Legacy
{

    /// <summary>
    /// Indicates how the next segment is to be generated
    /// </summary>
    public enum SplinePathCloneBuilderMode
    {
        /// <summary>
        /// Clone Segment
        /// </summary>
        CloneIndividual = 0,
        /// <summary>
        /// Complete Repeat of Shape
        /// </summary>
        CloneGroup = 1
    }
}
