using UnityEngine;
using FluffyUnderware.Curvy;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Implements a module that generates pathdata - mostly only pathdata
    /// </summary>
    public interface IOnRequestPath : IOnRequestProcessing
    {
        /// <summary>
        /// Length of the generated path; PathIsClosed tells whether it loops.
        /// </summary>
        float PathLength { get; }
        bool PathIsClosed { get; }
    }
}
