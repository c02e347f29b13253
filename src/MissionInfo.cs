/// <summary>
/// A mission's ID, its gold rewards per grade and the upgrade levels it requires. Set up in the
/// inspector.
/// </summary>
[System.Serializable]
public class MissionInfo
{
    public int ID;

    public int GoldReward;
    public int SilverReward;
    public int BronzeReward;

    public int EngineRequirement;
    public int FrameRequirement;
    public int GearsRequirement;
}
