/// <summary>
/// Three grade values, A, B and C, with underlying values 0 to 2.
/// </summary>
public enum Grade
{
    A,B,C
}
