/*
 * Upgrade screen that charges gold through Gold.Remove, raises a level through UpgradeManager,
 * then redraws the labels, current and next bars, and prices. Both managers are looked up on the
 * GameManager-tagged object in OnEnable, which must run before any upgrade button works.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeScreen : MonoBehaviour 
{
    private const string _maxText = "MAX";
    private const string _slash = "/";
    private const string _format = "00";

    [SerializeField] private Text _engineLabel;
    [SerializeField] private Text _frameLabel;
    [SerializeField] private Text _gearsLabel;

    [SerializeField] private Slider _engineCurrent;
    [SerializeField] private Slider _engineNext;
    [SerializeField] private Slider _frameCurrent;
    [SerializeField] private Slider _frameNext;
    [SerializeField] private Slider _gearsCurrent;
    [SerializeField] private Slider _gearsNext;

    [SerializeField] private Text _enginePrice;
    [SerializeField] private Text _framePrice;
    [SerializeField] private Text _gearsPrice;

    [SerializeField] private GameObject _notEnoughMoney;

    private UpgradeManager _upman;
    private Gold _gold;

    public void UpgradeEngine()
    {
        int price = _upman.GetEngineUpgradePrice();

        // A price of 0 counts as no upgrade available and skips both charging and the
        // not-enough-money notice.
        if (price == 0) { return; }

        // Remove reports success; only then is the level raised and the view redrawn, otherwise
        // the notice is shown.
        if (_gold.Remove(price))
        {
            _upman.UpgradeEngine();
            UpdateArea();
        }
        else
        {
            _notEnoughMoney.SetActive(true);
        }
    }

    public void UpgradeFrame()
    {
        int price = _upman.GetFrameUpgradePrice();

        if (price == 0) { return; }

        if (_gold.Remove(price))
        {
            _upman.UpgradeFrame();
            UpdateArea();
        }
        else
        {
            _notEnoughMoney.SetActive(true);
        }
    }

    public void UpgradeGears()
    {
        int price = _upman.GetGearsUpgradePrice();

        if (price == 0) { return; }

        if (_gold.Remove(price))
        {
            _upman.UpgradeGears();
            UpdateArea();
        }
        else
        {
            _notEnoughMoney.SetActive(true);
        }
    }

    void OnEnable()
    {
        _upman = GameObject.FindWithTag(GameManager.Tag).GetComponent<UpgradeManager>();
        _gold = _upman.GetComponent<Gold>();
        UpdateArea();
    }

    void UpdateArea()
    {
        int engineStat = _upman.GetEngineStat();
        int frameStat = _upman.GetFrameStat();
        int gearsStat = _upman.GetGearsStat();
        // Kept as float so the divisions below give fractions instead of integer results.
        float maxStat = _upman.GetMaxStat();

        // E.g. stat 3 and max 10 give "03/10"; the two-digit format pads single digits.
        _engineLabel.text = engineStat.ToString(_format) + _slash + maxStat;
        _frameLabel.text = frameStat.ToString(_format) + _slash + maxStat;
        _gearsLabel.text = gearsStat.ToString(_format) + _slash + maxStat;

        // Bar fill is stat over max, e.g. 3 / 10 = 0.3.
        _engineCurrent.value = engineStat / maxStat;
        _frameCurrent.value = frameStat / maxStat;
        _gearsCurrent.value = gearsStat / maxStat;

        // The next bar shows the following level's value, which stays at max once max is reached.
        _engineNext.value = _upman.GetEngineNextLevel() / maxStat;
        _frameNext.value = _upman.GetFrameNextLevel() / maxStat;
        _gearsNext.value = _upman.GetGearsNextLevel() / maxStat;

        _enginePrice.text = _upman.GetEngineUpgradePrice().ToString();
        _framePrice.text = _upman.GetFrameUpgradePrice().ToString();
        _gearsPrice.text = _upman.GetGearsUpgradePrice().ToString();

        // At max stat the price label is replaced with MAX, overwriting the price set just above.
        if (engineStat == (int)maxStat) { _enginePrice.text = _maxText; }
        if (frameStat == (int)maxStat) { _framePrice.text = _maxText; }
        if (gearsStat == (int)maxStat) { _gearsPrice.text = _maxText; }
    }
}
