using UnityEngine;

/// <summary>
/// Holds the wheels that WheelEvent shows and hides.
/// </summary>
public class GearAnimation : MonoBehaviour
{
    public GameObject wheels;
}
