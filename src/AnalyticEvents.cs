using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Custom analytics events sent by the game.
/// </summary>
public static class AnalyticEvents
{
    public static void BoughtPlane(string planeName)
    {
        Analytics.CustomEvent("BoughtPlane", new Dictionary<string, object> { { "plane", planeName } });
    }
}
