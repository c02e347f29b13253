/*
 * On entering its animator state, shows or hides the wheels of the GearAnimation under the object
 * named "Visual models", then starts the gear sound sequence on that object's SoundManager.
 */
using UnityEngine;

public class WheelEvent : StateMachineBehaviour
{
    public bool isRetracting;
    public GameObject wheels;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The lookup by name runs on every state entry and needs both the object and a
        // GearAnimation under it.
        wheels = GameObject.Find("Visual models").GetComponentInChildren<GearAnimation>().wheels;
        if (isRetracting)
        {
            wheels.SetActive(false);
        }
        else
        {
            wheels.SetActive(true);
        }
        GameObject.Find("Visual models").GetComponentInChildren<SoundManager>().Gear();
    }
}
