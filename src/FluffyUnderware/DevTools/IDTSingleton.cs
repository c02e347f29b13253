/*
 * Declares a singleton contract whose instance is handed a second loaded instance to merge.
 */
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    public interface IDTSingleton
    {
        void MergeDoubleLoaded(IDTSingleton newInstance);
    }

}
