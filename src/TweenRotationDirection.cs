using UnityEngine;

/// <summary>
/// Generic enum defining rotation direction
/// </summary>
public enum TweenRotationDirection
{
    /// <summary>
    /// Rotate clockwise
    /// </summary>
    Clockwise,
    /// <summary>
    /// Rotate counter clockwise
    /// </summary>
    CounterClockwise
}
