using UnityEngine;

/// <summary>
/// Counts landings; GroundDetection adds one per landing.
/// </summary>
public class TrasportAceAchievement : MonoBehaviour
{
    public int timesLanded;
}
