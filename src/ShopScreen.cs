/*
 * Shop UI that fills the gold-amount and price labels once at Start from the IAPManager on the
 * GameManager-tagged object, and forwards each purchase button to that manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScreen : MonoBehaviour
{
    public Text _smallGoldLabel;
    public Text _mediumGoldLabel;
    public Text _bigGoldLabel;

    public Text _smallMoneyLabel;
    public Text _mediumMoneyLabel;
    public Text _bigMoneyLabel;

    public GameObject _notEnoughGold;

    private IAPManager _IAPManager;

    void Start()
    {
        _IAPManager = GameObject.FindWithTag(GameManager.Tag).GetComponent<IAPManager>();

        _smallGoldLabel.text = Gold.Format(_IAPManager.SmallGold);
        _mediumGoldLabel.text = Gold.Format(_IAPManager.MediumGold);
        _bigGoldLabel.text = Gold.Format(_IAPManager.BigGold);

        _smallMoneyLabel.text = IAPManager.Format(_IAPManager.SmallRealMoney);
        _mediumMoneyLabel.text = IAPManager.Format(_IAPManager.MediumRealMoney);
        _bigMoneyLabel.text = IAPManager.Format(_IAPManager.BigRealMoney);
    }

    void OnDisable()
    {
        // Hides the not-enough-gold notice whenever the shop closes, so it is not still showing
        // when the screen opens again.
        _notEnoughGold.SetActive(false);
    }

    /// <summary>
    /// Button handlers only forward to IAPManager, so Start must have run first to set it.
    /// </summary>
    public void BuySmallGold()
    {
        _IAPManager.BuySmallGold();
	}

    public void BuyMediumGold()
    {
        _IAPManager.BuyMediumGold();
	}

    public void BuyBigGold()
    {
        _IAPManager.BuyBigGold();
	}

    public void BuyNoAds()
    {
        _IAPManager.BuyNoAds();
	}
}
