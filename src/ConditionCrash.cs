using UnityEngine;

/// <summary>
/// Fails the mission on a crash by showing the crash screen.
/// </summary>
public class ConditionCrash : MonoBehaviour
{
    [SerializeField] private GameObject _crashScreen;

    public void Crash()
    {
        _crashScreen.SetActive(true);
    }
}
