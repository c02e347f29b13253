/// <summary>
/// Lists the mission kinds, with None last as value 6 for no mission.
/// </summary>
public enum MissionType
{
    CheckPoint,
    Ring,
    Deliver,
    Drop,
    TimeAttack,
    Rescue,
    None
}
