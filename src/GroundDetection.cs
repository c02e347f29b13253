using UnityEngine;

public class GroundDetection : MonoBehaviour
{
    private bool _grounded;

    public bool IsGrounded
    {
        get { return _grounded; }
    }

    /// <summary>
    /// Trigger colliders are ignored. Each landing adds one to the landing count, and there must be
    /// a TrasportAceAchievement in the scene.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.isTrigger)
        {
            return;
        }

        _grounded = true;

        TrasportAceAchievement achievementScript = FindObjectOfType<TrasportAceAchievement>();
        achievementScript.timesLanded++;

        Debug.Log(achievementScript.timesLanded);        
    }

    void OnTriggerExit(Collider other)
    {
        if (other.isTrigger)
        {
            return;
        }

        _grounded = false;
    }
}
