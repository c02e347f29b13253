/// <summary>
/// Marks whether a mission has started or has ended.
/// </summary>
public enum MissionAction
{
    Started,
    Ended
}
