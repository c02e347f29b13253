/*
 * Declares two generator contracts: one creates and destroys components for a module under a
 * string context, the other exposes a counted component array.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public interface ICGResourceLoader
    {
        Component Create(CGModule module, string context);
        void Destroy(CGModule module, Component obj, string context, bool kill);
    }
    public interface ICGResourceCollection
    {
        int Count { get; }
        Component[] ItemsArray { get; }
    }

}
