using UnityEngine;

/// <summary>
/// Which planes the player has unlocked, kept in PlayerPrefs. Plane 0 is always unlocked.
/// </summary>
public class GameProgress : MonoBehaviour
{
    private const string _planeKey = "PlaneUnlocked";

    public void UnlockPlane(int i)
    {
        PlayerPrefs.SetInt(_planeKey + i, 1);
    }

    public bool IsPlaneUnlocked(int i)
    {
        return i == 0 || PlayerPrefs.GetInt(_planeKey + i, 0) == 1;
    }
}
