// Stand-in for the GAircraft component of the flight-physics asset. It is not the real asset:
// there is no flight simulation here, only the input and state fields that the game's scripts
// read and write.
using UnityEngine;

public class GAircraft : MonoBehaviour
{
    public float inputElevator_output;
    public float inputAilerons_output;
    public float inputRudder_output;
    public float inputThrottle_output;
    public float inputBrakes_output;
    public float inputGears_output;
    public bool isCrashed;
}
