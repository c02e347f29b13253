/*
 * On enable, turns the time and precision grades of the finished mission into medal objects and a
 * gold reward, adds that reward to Gold, and saves the finish and both grades through
 * PlayerPrefsHelper. The mission comes from GameManager.CurrentInfo, and the grades come from the
 * scene's TimeGrading and PositionGrading objects.
 */
using UnityEngine;
using UnityEngine.UI;


public class WinScreen : MonoBehaviour 
{
    [SerializeField] private GameObject _timeGold;
    [SerializeField] private GameObject _timeSilver;
    [SerializeField] private GameObject _timeBronze;

    [SerializeField] private GameObject _precisionGold;
    [SerializeField] private GameObject _precisionSilver;
    [SerializeField] private GameObject _precisionBronze;

    [SerializeField] private Text _reward;

    void OnEnable()
    {
        GameManager gameManager = GameObject.FindWithTag(GameManager.Tag).GetComponent<GameManager>();
        LandingMissionInfo missionInfo = gameManager.CurrentInfo;

        int reward = 0;

        Grade timeGrade = FindObjectOfType<TimeGrading>().TimeGrade;

        // Each grade adds its tier's reward; a grade other than A, B or C adds nothing and shows
        // no medal.
        switch (timeGrade)
        {
            case Grade.A:
                _timeGold.SetActive(true);
                reward += missionInfo.GoldReward;
                break;
            case Grade.B:
                _timeSilver.SetActive(true);
                reward += missionInfo.SilverReward;
                break;
            case Grade.C:
                _timeBronze.SetActive(true);
                reward += missionInfo.BronzeReward;
                break;
        }
        
        // The reward adds up over both grades, e.g. time A and precision B give GoldReward +
        // SilverReward.
        Grade precisionGrade = FindObjectOfType<PositionGrading>().PositionGrade;

        switch (precisionGrade)
        {
            case Grade.A:
                _precisionGold.SetActive(true);
                reward += missionInfo.GoldReward;
                break;
            case Grade.B:
                _precisionSilver.SetActive(true);
                reward += missionInfo.SilverReward;
                break;
            case Grade.C:
                _precisionBronze.SetActive(true);
                reward += missionInfo.BronzeReward;
                break;
        }

        _reward.text = reward.ToString();

        gameManager.GetComponent<Gold>().Add(reward);

        PlayerPrefsHelper.SaveMissionFinish(missionInfo.ID);

        PlayerPrefsHelper.SetTimeGrade(missionInfo.ID, timeGrade);
        PlayerPrefsHelper.SetPrecisionGrade(missionInfo.ID, precisionGrade);
    }
}
