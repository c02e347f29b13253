/*
 * Wraps PlayerPrefs behind named getters and setters for the three upgrade levels, the sound and
 * music volumes and per-mission results. When nothing has been saved, upgrade levels read 0 and
 * volumes read 1. Each mission key appends the mission ID to a fixed prefix, so every mission
 * keeps its own entry.
 */
using UnityEngine;

/// <summary>
/// Named access to the saved upgrade levels, volumes and mission results.
/// </summary>
public static class PlayerPrefsHelper
{
    private const string _engineLevelKey = "EngineLevel";
    private const string _frameLevelKey = "FrameLevel";
    private const string _gearsLevelKey = "GearsLevel";

    // Also read directly by SetSound, SetSoundAirPlane, SoundManager and VolumeLoad.
    private const string _soundKey = "Sound";
    private const string _musicKey = "Music";

    private const string _missionFinishKey = "MissionFinished";
    private const string _timeGradeKey = "TimeGrade";
    private const string _precisionGradeKey = "PrecisionGrade";

    // ---- Upgrades

    public static int GetEngineLevel()
    {
        return PlayerPrefs.GetInt(_engineLevelKey, 0);
    }

    public static void SetEngineLevel(int level)
    {
        PlayerPrefs.SetInt(_engineLevelKey, level);
    }

    public static int GetFrameLevel()
    {
        return PlayerPrefs.GetInt(_frameLevelKey, 0);
    }

    public static void SetFrameLevel(int level)
    {
        PlayerPrefs.SetInt(_frameLevelKey, level);
    }

    public static int GetGearsLevel()
    {
        return PlayerPrefs.GetInt(_gearsLevelKey, 0);
    }

    public static void SetGearsLevel(int level)
    {
        PlayerPrefs.SetInt(_gearsLevelKey, level);
    }

    // ---- Volumes

    public static float GetSoundVolume()
    {
        return PlayerPrefs.GetFloat(_soundKey, 1f);
    }

    public static void SetSoundVolume(float volume)
    {
        PlayerPrefs.SetFloat(_soundKey, volume);
    }

    public static float GetMusicVolume()
    {
        return PlayerPrefs.GetFloat(_musicKey, 1f);
    }

    public static void SetMusicVolume(float volume)
    {
        PlayerPrefs.SetFloat(_musicKey, volume);
    }

    // ---- Missions

    public static void SaveMissionFinish(int id)
    {
        // Stored as 1 under the prefix plus the ID, so ID 3 writes the key MissionFinished3.
        // Nothing in this class reads or clears it.
        PlayerPrefs.SetInt(_missionFinishKey + id, 1);
    }

    public static void SetTimeGrade(int id, Grade grade)
    {
        // Saves the grade as its enum's integer value, so reading it back needs a cast to Grade.
        // SetPrecisionGrade follows the same pattern under its own prefix.
        PlayerPrefs.SetInt(_timeGradeKey + id, (int)grade);
    }

    public static void SetPrecisionGrade(int id, Grade grade)
    {
        PlayerPrefs.SetInt(_precisionGradeKey + id, (int)grade);
    }
}
