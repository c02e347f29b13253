/// <summary>
/// The ad type.
/// </summary>
public enum AdType
{
    /// <summary>
    /// The ad network that serves an ad; None means no ad is shown.
    /// </summary>
    AdMob,
    UnityAds,
    InHouse,
    FaceBook,
    PageAd,
    None
}
/// <summary>
/// The ad banner data.
/// </summary>
public struct AdBannerData
{
    public string BundleID;     // For checking if the game is installed.
    public string Name;
    public string MarketLink;   // PlayStore url
    public string IconURL;
    public string ImageURL;
    /// <summary>
    /// Identifies the banner among the in-house ads.
    /// </summary>
    public int AdID;
    public bool IsFeatured;
    public string Message;
}
