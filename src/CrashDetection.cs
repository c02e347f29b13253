/*
 * Reports a crash to the scene's ConditionCrash on touching any non-trigger collider.
 */
using UnityEngine;

public class CrashDetection : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.isTrigger)
            return;

        FindObjectOfType<ConditionCrash>().Crash();
        

    }
}
