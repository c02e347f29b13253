/*
 * Spline metadata carrying a single boolean junction flag, which Toggle inverts on each call.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;

namespace FluffyUnderware.Curvy.Examples
{
    public class MDJunctionControl : CurvyMetadataBase
    {
        public bool UseJunction;

        public void Toggle()
        {
            UseJunction = !UseJunction;
        }
    }
}
