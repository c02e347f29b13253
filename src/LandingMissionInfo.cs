/// <summary>
/// Info of a landing mission; it has only the fields of MissionInfo.
/// </summary>
[System.Serializable]
public class LandingMissionInfo : MissionInfo
{
}
