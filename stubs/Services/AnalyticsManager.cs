// Stand-in for the analytics service: prints each event.
using System.Collections.Generic;
using UnityEngine;

public static class AnalyticsManager
{
    public static void LogEvent(string eventName, Dictionary<string, object> parameters)
    {
        Debug.Log("Analytics: " + eventName);
    }
}
