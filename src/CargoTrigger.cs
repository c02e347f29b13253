using UnityEngine;

/// <summary>
/// Raises the cargo event for any script that subscribed to it.
/// </summary>
public class CargoTrigger : MonoBehaviour
{
    public event System.Action CargoEvent;

    public void RaiseEvent()
    {
        if (CargoEvent != null)
        {
            CargoEvent();
        }
    }
}
