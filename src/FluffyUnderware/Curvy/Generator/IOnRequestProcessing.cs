using UnityEngine;
using FluffyUnderware.Curvy;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Implements a CGModule that provides it's function as a service
    /// </summary>
    public interface IOnRequestProcessing
    {
        /// <summary>
        /// Returns data for the requested output slot; requests may be empty.
        /// </summary>
        CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
    }
}
