/*
 * Declares metadata that blends with another metadata entry by a factor f, either untyped as an
 * object or typed through the generic variant.
 */
using UnityEngine;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy
{
    public interface ICurvyInterpolatableMetadata : ICurvyMetadata
    {
        object Value { get; }
        object InterpolateObject(ICurvyMetadata b, float f);
    }
    public interface ICurvyInterpolatableMetadata<U> : ICurvyMetadata, ICurvyInterpolatableMetadata
    {
        U Interpolate(ICurvyMetadata b, float f);
    }
}
