/*
 * Sorts collisions by which aircraft collider made the first contact: a landing-gear part marks
 * the aircraft grounded and any other part marks it crashed. Any collision ending clears grounded.
 */
using UnityEngine;

public class CrashDetector : MonoBehaviour
{
    private Aircraft _aircraft;

    void Start()
    {
        _aircraft = GetComponent<Aircraft>();
    }

    void OnCollisionEnter(Collision collision)
    {
		GSLandingGearAux landingGear = collision.contacts[0].thisCollider.GetComponent<GSLandingGearAux>();

		if(landingGear == null)
        {
            _aircraft.IsCrashed = true;
        }
        else
        {
            _aircraft.IsGrounded = true;
        }
    }

    void OnCollisionExit()
    {
        _aircraft.IsGrounded = false;
    }
}
