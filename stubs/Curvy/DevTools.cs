// Stand-in for the inspector attributes and helpers of the Curvy asset's DevTools. It is not the
// real asset: the attributes only hold their arguments, and nothing draws an inspector.
using System;

namespace FluffyUnderware.DevTools
{
    // Marks a field's value range for the inspector.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class RangeExAttribute : Attribute
    {
        public RangeExAttribute(float min, float max, string label = "", string tooltip = "")
        {
        }

        public bool Slider { get; set; }
    }

    // Starts a named inspector section at a field.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SectionAttribute : Attribute
    {
        public int order;

        public SectionAttribute(string name)
        {
        }
    }

    public class PoolSettings
    {
    }
}

namespace FluffyUnderware.DevTools.Extensions
{
    // Empty: only lets the using lines for this namespace compile.
    internal static class NamespaceMarker
    {
    }
}
