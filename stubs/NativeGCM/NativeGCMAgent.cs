// Stand-in for the NativeGCM plugin's event hub (the object its Android side calls back into). It
// is not the real plugin: the public calls below raise the events the way the Android side would,
// for the host (the example or a test) to use.
using System.Collections.Generic;
using UnityEngine;

public static class NativeGCMAgent
{
    public static event System.Action<string> OnDeviceRegistered;
    public static event System.Action<string> OnFailedToRegisterDevice;
    public static event System.Action OnDeviceUnregistered;
    public static event System.Action<string> OnFailedToUnregisterDevice;
    public static event System.Action<string> OnMessageSentToCloud;
    public static event System.Action<string, string> OnFailedToSendMessageToCloud;
    public static event System.Action<string, string> OnDeviceRegistrationIdPosted;
    public static event System.Action<string, string> OnFailedToPostDeviceRegistrationId;
    public static event System.Action<Dictionary<string, string>> OnNotificationReceived;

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

    public static void DeviceRegistered(string registrationId)
    {
        OnDeviceRegistered?.Invoke(registrationId);
    }

    public static void FailedToRegisterDevice(string error)
    {
        OnFailedToRegisterDevice?.Invoke(error);
    }

    // A push message arriving on the device.
    public static void ReceiveNotification(Dictionary<string, string> notification)
    {
        OnNotificationReceived?.Invoke(notification);
    }
}
