/*
 * Shows the current engine, frame and gears stats from the UpgradeManager on the
 * GameManager-tagged object, refreshed each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatLabels : MonoBehaviour 
{
    [SerializeField] private Text _engineLabel;
    [SerializeField] private Text _frameLabel;
    [SerializeField] private Text _gearsLabel;

    void OnEnable()
    {
        UpgradeManager upman = GameObject.FindWithTag(GameManager.Tag).GetComponent<UpgradeManager>();
        _engineLabel.text = upman.GetEngineStat().ToString();
        _frameLabel.text = upman.GetFrameStat().ToString();
        _gearsLabel.text = upman.GetGearsStat().ToString();
    }
}
