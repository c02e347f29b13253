/// <summary>
/// Two mission outcomes, Failed (0) and Succes (1).
/// </summary>
public enum MissionResult
{
    Failed,
    Succes
}
