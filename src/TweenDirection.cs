using UnityEngine;


/// <summary>
/// Generic direction enum used in RTAnimation classes
/// </summary>
public enum TweenDirection
{
    /// <summary>
    /// No direction
    /// </summary>
    None = 0,
    /// <summary>
    /// Powers of two, so directions can be combined as bits, e.g. Left|Up is 5.
    /// </summary>
    Left = 1,
    Right = 2,
    Up = 4,
    Down = 8,
}
