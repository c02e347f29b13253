// Stand-in for the flight-physics asset's landing-gear helper. It is not the real asset: it is an
// empty component that only marks a collider as belonging to a landing gear.
using UnityEngine;

public class GSLandingGearAux : MonoBehaviour
{
}
