// Stand-in for the NativeGCM plugin's notification-tap hub. It is not the real plugin: there is no
// notification tray, and ClickNotification raises the event the way the Android side would when
// the user taps a notification, for the host (the example or a test) to use.
using System.Collections.Generic;
using UnityEngine;

public static class NativeNotificationAgent
{
    public static event System.Action<Dictionary<string, string>> OnNotificationClicked;

    // The first caller's object is kept across scene loads and found is set; a later one's object is destroyed.
    public static void RetainGameObject(ref bool found, GameObject go)
    {
        if (!found)
        {
            found = true;
            Object.DontDestroyOnLoad(go);
        }
        else
        {
            Object.Destroy(go);
        }
    }

    // The user tapping a notification with these fields.
    public static void ClickNotification(Dictionary<string, string> notification)
    {
        OnNotificationClicked?.Invoke(notification);
    }
}
