/*
 * Maps three persisted upgrade levels (engine, frame, gears) to stat values and upgrade prices.
 * Levels are read from and written to PlayerPrefsHelper on every call rather than cached, and a
 * level is an index shared by both arrays: _upgradeValues[level] is the current stat and
 * _upgradePrices[level] is the cost of the next step. UpgradeScreen reads these to draw bars and
 * prices, and calls the Upgrade methods after it has charged gold.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour 
{
    /// <summary>
    /// Indexed by level; the last entry is the maximum stat that GetMaxStat returns.
    /// </summary>
    [SerializeField] private int[] _upgradeValues;
    [SerializeField] private int[] _upgradePrices;

    public int GetEngineStat()
    {
        int engineCurrentLevel = PlayerPrefsHelper.GetEngineLevel();
        return _upgradeValues[engineCurrentLevel];
    }

    public int GetFrameStat()
    {
        int frameCurrentLevel = PlayerPrefsHelper.GetFrameLevel();
        return _upgradeValues[frameCurrentLevel];
    }

    public int GetGearsStat()
    {
        int gearsCurrentLevel = PlayerPrefsHelper.GetGearsLevel();
        return _upgradeValues[gearsCurrentLevel];
    }

    /// <summary>
    /// Only increments the stored level; checking the price and charging gold are left to the
    /// caller.
    /// </summary>
    public void UpgradeEngine()
    {
        int newEngineLevel = PlayerPrefsHelper.GetEngineLevel();
        newEngineLevel++;
        PlayerPrefsHelper.SetEngineLevel(newEngineLevel);
    }

    public void UpgradeFrame()
    {
        int newFrameLevel = PlayerPrefsHelper.GetFrameLevel();
        newFrameLevel++;
        PlayerPrefsHelper.SetFrameLevel(newFrameLevel);
    }

    public void UpgradeGears()
    {
        int newGearsLevel = PlayerPrefsHelper.GetGearsLevel();
        newGearsLevel++;
        PlayerPrefsHelper.SetGearsLevel(newGearsLevel);
    }

    public int GetEngineUpgradePrice()
    {
        int engineCurrentLevel = PlayerPrefsHelper.GetEngineLevel();
        return _upgradePrices[engineCurrentLevel];
    }

    public int GetFrameUpgradePrice()
    {
        int frameCurrentLevel = PlayerPrefsHelper.GetFrameLevel();
        return _upgradePrices[frameCurrentLevel];
    }

    public int GetGearsUpgradePrice()
    {
        int gearsCurrentLevel = PlayerPrefsHelper.GetGearsLevel();
        return _upgradePrices[gearsCurrentLevel];
    }

    public int GetMaxStat()
    {
        return _upgradeValues[_upgradeValues.Length - 1];
    }

    public int GetEngineNextLevel()
    {
        int engineCurrentLevel = PlayerPrefsHelper.GetEngineLevel();
        return GetNextLevel(engineCurrentLevel);
    }

    public int GetFrameNextLevel()
    {
        int frameCurrentLevel = PlayerPrefsHelper.GetFrameLevel();
        return GetNextLevel(frameCurrentLevel);
    }

    public int GetGearsNextLevel()
    {
        int gearsCurrentLevel = PlayerPrefsHelper.GetGearsLevel();
        return GetNextLevel(gearsCurrentLevel);
    }

    /// <summary>
    /// Clamps to the last index: with 5 values, level 2 gives _upgradeValues[3], while level 4
    /// stays 4 and returns the maximum.
    /// </summary>
    private int GetNextLevel(int level)
    {
        if (level < _upgradeValues.Length - 1) 
        { 
            level++; 
        }

        return _upgradeValues[level];
    }
}
