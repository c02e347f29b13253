/*
 * Sets the spline controller's speed each frame from the vertical input axis scaled by MaxSpeed
 * (e.g. 0.5 × 30 = 15) before the base update runs with it.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using FluffyUnderware.DevTools;


namespace FluffyUnderware.Curvy.Examples
{
    public class MotorController : SplineController
    { 
        [Section("Motor")]
        public float MaxSpeed = 30;

        protected override void Update()
        {
            Speed = Input.GetAxis("Vertical") * MaxSpeed;
            base.Update();
        }
    }
}
