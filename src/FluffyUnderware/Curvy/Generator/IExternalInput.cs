using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Flags generators for support of External sources
    /// </summary>
    public interface IExternalInput
    {
        /// <summary>
        /// True when the generator accepts external input.
        /// </summary>
        bool SupportsIPE { get; }
    }
}
