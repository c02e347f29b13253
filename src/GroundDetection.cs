using UnityEngine;

public class GroundDetection : MonoBehaviour
{
    private int _grounded;

    public bool IsGrounded
    {
        get { return _grounded > 0; }
    }

    /// <summary>
    /// Trigger colliders are ignored; the helicopter stays grounded until it leaves every collider
    /// it touches. Each landing adds one to the landing count, and there must be a
    /// TrasportAceAchievement in the scene.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.isTrigger)
        {
            return;
        }

        _grounded++;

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

        _grounded--;
    }
}
