/*
 * Wraps a GAircraft component on the same GameObject and exposes its control inputs and crash flag
 * as read-write properties, so the airbrake, stabilizer and height scripts drive the plane through
 * one interface.
 */
using UnityEngine;

public class Aircraft : MonoBehaviour
{
	#region fields
	private GAircraft _aircraft;
	#endregion

    /// <summary>
    /// Unlike the other properties, grounded state lives here; CrashDetector sets it on
    /// landing-gear contact and clears it when a collision ends.
    /// </summary>
    private bool _grounded;
	
	#region unity_methods
	void Start()
	{
		_aircraft = GetComponent<GAircraft>();
		// Every forwarding property below dereferences _aircraft, so without a GAircraft they
		// throw after this error is logged.
		if( _aircraft == null )
		{
			Debug.LogError( "No aircraft." );
		}
	}
	
	#endregion

	public float Elevator
	{
		get { return _aircraft.inputElevator_output; }
		set { _aircraft.inputElevator_output = value; }
	}
	
	public float Ailerons
	{
		get { return _aircraft.inputAilerons_output; }
		set { _aircraft.inputAilerons_output = value; }
	}
	
	public float Rudder
	{
		get { return _aircraft.inputRudder_output; }
		set { _aircraft.inputRudder_output = value; }
	}
	
	public float Throttle
	{
		get { return _aircraft.inputThrottle_output; }
		set { _aircraft.inputThrottle_output = value; }
	}

	public bool IsCrashed {
		get { return _aircraft.isCrashed; }
		set { _aircraft.isCrashed = value; }
	}
	
	public float Brakes {
		get { return _aircraft.inputBrakes_output; }
		set { _aircraft.inputBrakes_output = value; }
	}
	
	public float LandingGears
	{
		get { return _aircraft.inputGears_output; }
		set { _aircraft.inputGears_output = value; }
	}

    public bool IsGrounded
    {
        get { return _grounded; }
        set { _grounded = value; }
    }
}
