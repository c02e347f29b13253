// Stand-in for the house-ads framework's settings holder. It is not the real framework and serves
// no ads: it only keeps the settings the game reads. All default to empty; the host (the example
// or a test) sets them, so no outside address is named here.
public class vg_interstitial
{
    // Sender id for Android push registration.
    public static string GAndroidPushNotId = "";

    // Base link of the house-ads server; the push listener appends its own path to it.
    public static string houseadslink = "";

    // The app's bundle id, sent along with the device code.
    public static string GBundleId = "";
}
