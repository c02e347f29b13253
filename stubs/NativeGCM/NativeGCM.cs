// Stand-in for the NativeGCM Android push plugin's entry point. It is not the real plugin: there is
// no device and no push service. RegisterDevice answers at once through NativeGCMAgent's events.
public class NativeGCM
{
    private static NativeGCM _instance;

    private string[] _senderIds;
    private string _registrationId;

    private NativeGCM()
    {
    }

    // The one instance, made on first use.
    public static NativeGCM Instance()
    {
        if (_instance == null)
            _instance = new NativeGCM();
        return _instance;
    }

    // Keeps the sender ids for RegisterDevice; the server link is the caller's to use.
    public void Init(string[] senderIds, bool debug, string link)
    {
        _senderIds = senderIds;
    }

    // Answers OnDeviceRegistered with this device's registration id, or OnFailedToRegisterDevice
    // when Init has not been given a non-empty sender id.
    public void RegisterDevice()
    {
        if (_senderIds == null || System.Array.TrueForAll(_senderIds, string.IsNullOrEmpty))
        {
            NativeGCMAgent.FailedToRegisterDevice("No sender id: call Init with a sender id before RegisterDevice.");
            return;
        }

        // Made once and kept, as a device keeps its registration; hex digits only, so URL-safe.
        if (_registrationId == null)
            _registrationId = System.Guid.NewGuid().ToString("N");
        NativeGCMAgent.DeviceRegistered(_registrationId);
    }
}
