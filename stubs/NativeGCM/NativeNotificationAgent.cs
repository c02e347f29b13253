// Stand-in for the NativeGCM plugin's notification-tap hub. It is not the real plugin: there is no
// notification tray, and ClickNotification raises the event the way the Android side would when
// the user taps a notification, for the host (the example or a test) to use.
using System.Collections.Generic;
using UnityEngine;

public static class NativeNotificationAgent
{
    public static event System.Action<Dictionary<string, string>> OnNotificationClicked;

    // The same rule as NativeGCMAgent's: the first caller's object is kept, a later one's destroyed.
    public static void RetainGameObject(ref bool found, GameObject go)
    {
        NativeGCMAgent.RetainGameObject(ref found, go);
    }

    // The user tapping a notification with these fields.
    public static void ClickNotification(Dictionary<string, string> notification)
    {
        OnNotificationClicked?.Invoke(notification);
    }
}
