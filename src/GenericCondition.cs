using UnityEngine;

/// <summary>
/// Mission condition: once met, the win screen is shown.
/// </summary>
public class GenericCondition : MonoBehaviour
{
    [SerializeField] private GameObject _winScreen;

    /// <summary>
    /// Safe to call repeatedly: activating an already active screen does nothing.
    /// </summary>
    public void SetTrue()
    {
        _winScreen.SetActive(true);
    }
}
