/*
 * Displays the engine, frame and gears requirements of GameManager.CurrentInfo each time the
 * object is enabled, looking GameManager up by tag every time so the labels follow the current
 * mission.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesRequired : MonoBehaviour 
{
    [SerializeField] private Text _engineLabel;
    [SerializeField] private Text _frameLabel;
    [SerializeField] private Text _gearsLabel;

    private LandingMissionInfo _info;

    public LandingMissionInfo Info
    {
        set { _info = value; }
    }

    void OnEnable()
    {
        GameManager gameManager = GameObject.FindWithTag(GameManager.Tag).GetComponent<GameManager>();

        _engineLabel.text = gameManager.CurrentInfo.EngineRequirement.ToString();
        _frameLabel.text = gameManager.CurrentInfo.FrameRequirement.ToString();
        _gearsLabel.text = gameManager.CurrentInfo.GearsRequirement.ToString();
    }
}
