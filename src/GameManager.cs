using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the current plane and mission, and pauses, restarts or leaves the mission. Lives on the
/// object named and tagged "GameManager".
/// </summary>
public class GameManager : MonoBehaviour
{
    public const string Tag = "GameManager";

    private const string _hangarScene = "Hangar";

    [SerializeField] private LandingMissionInfo _currentInfo;

    private int _currentPlane;

    public int CurrentPlane
    {
        get { return _currentPlane; }
        set { _currentPlane = value; }
    }

    public LandingMissionInfo CurrentInfo
    {
        get { return _currentInfo; }
    }

    // ---- API

    public void PauseGame()
    {
        Time.timeScale = 0f;
    }

    public void UnpauseGame()
    {
        Time.timeScale = 1f;
    }

    public void RestartMission()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GoToHangar()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(_hangarScene);
    }
}
