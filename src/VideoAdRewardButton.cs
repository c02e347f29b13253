/*
 * Receives pointer clicks on its UI object through IPointerClickHandler, with a mission info
 * screen assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VideoAdRewardButton : MonoBehaviour, IPointerClickHandler
{

    public MissionInfoScreen missionInfoScreen;

    private GameManager gameManager;
    private Gold gold;

    private MissionInfo CurrentMissionInfo;


    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
