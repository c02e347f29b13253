using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.DevTools.Extensions;

namespace FluffyUnderware.Curvy.Generator
{
}
