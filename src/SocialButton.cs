/*
 * Opens a social page, a store page or the achievements UI when its button is clicked, choosing
 * the action from socalType as set in the Inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class SocialButton : MonoBehaviour, IPointerClickHandler
{
    public enum SocalType { Facebook, Instagram, Twitter, Website, RateMe, Achievements }
    public SocalType socalType;

    [Header("For Website and Rate only")]
    public string iOSGameID = string.Empty;
    public string iOSPublisherID = string.Empty;

    public string AndroidGameID = string.Empty;
    public string AndroidPublisherID = string.Empty;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Each case opens a fixed external page or delegates to a helper; a value outside the
        // listed cases does nothing.
        switch (socalType)
        {
            case SocalType.Facebook:
                Application.OpenURL("https://www.facebook.com/ExampleStudio");
                break;

            case SocalType.Instagram:
                Application.OpenURL("https://instagram.com/example_studio/");
                break;

            case SocalType.Twitter:
                Application.OpenURL("https://twitter.com/examplestudio");
                break;

            case SocalType.Website:
                MoreGames();
                break;

            case SocalType.RateMe:
                Rate();
                break;

            case SocalType.Achievements:
                // Uses Unity's Social API, which shows the achievements UI of the active social
                // platform.
                Social.ShowAchievementsUI();
                break;
        }
    }

    void Rate()
    {
        // Builds the Android store details address by appending AndroidGameID to the query.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AndroidGameID);
    }

    //Open Publisher page
    void MoreGames()
    {
        // The market scheme is handed by Android to the installed store app, which searches by
        // AndroidPublisherID.
        Application.OpenURL("market://search?q=pub:" + AndroidPublisherID);
    }
}
