/*
 * Shows the video popup on the first Start only; the static flag is shared by all instances and
 * survives scene loads.
 */
using UnityEngine;

public class VideoPopup : MonoBehaviour
{

    public GameObject _videoPopup;

    static bool _once = false;
    // Use this for initialization
    void Start()
    {
        if (!_once)
        {
            _videoPopup.SetActive(true);
            _once = true;
        }
    }
}
