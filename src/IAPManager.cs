using System.Globalization;
using UnityEngine;

/// <summary>
/// In-app purchases: gold packs and ad removal. Gold is added only when the store reports the
/// purchase as paid.
/// </summary>
public class IAPManager : MonoBehaviour
{
    private const string _smallGoldId = "small_gold";
    private const string _mediumGoldId = "medium_gold";
    private const string _bigGoldId = "big_gold";
    private const string _noAdsId = "no_ads";
    private const string _noAdsKey = "NoAds";
    private const string _priceFormat = "0.00";
    private const string _currency = "$";

    // Gold in each pack. Set these up in the inspector
    public int SmallGold;
    public int MediumGold;
    public int BigGold;

    // Price of each pack. Set these up in the inspector
    public float SmallRealMoney;
    public float MediumRealMoney;
    public float BigRealMoney;

    // ---- API

    public void BuySmallGold()
    {
        BuyGold(_smallGoldId, SmallGold);
    }

    public void BuyMediumGold()
    {
        BuyGold(_mediumGoldId, MediumGold);
    }

    public void BuyBigGold()
    {
        BuyGold(_bigGoldId, BigGold);
    }

    public void BuyNoAds()
    {
        if (AppStore.Purchase(_noAdsId))
        {
            PlayerPrefs.SetInt(_noAdsKey, 1);
        }
    }

    /// <summary>
    /// Text of a price label, e.g. 0.99 reads "$0.99".
    /// </summary>
    public static string Format(float price)
    {
        return _currency + price.ToString(_priceFormat, CultureInfo.InvariantCulture);
    }

    // ---- Private functions

    private void BuyGold(string productId, int amount)
    {
        if (AppStore.Purchase(productId))
        {
            GetComponent<Gold>().Add(amount);
        }
    }
}
