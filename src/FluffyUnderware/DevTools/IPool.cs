/*
 * Declares a pool contract with an identifier, settings and a count, plus clear, reset and update
 * operations.
 */
#pragma warning disable 0612
using UnityEngine;

namespace FluffyUnderware.DevTools
{
    public interface IPool
    {
        string Identifier { get; set; }
        PoolSettings Settings { get; }
        void Clear();
        void Reset();
        void Update();
        int Count { get; }
    }

}
