/*
 * Declares hooks that an object receives before it is pushed into a pool and after it is popped
 * from one.
 */
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    public interface IPoolable
    {
        void OnBeforePush();
        void OnAfterPop();
    }
}
