using UnityEngine;

// Analytics events of the game, and the real-time events.
public static class Tracking
{
    public static void Track(string eventName)
    {
        Debug.Log("track " + eventName);
    }

    // An event with its parameters, sent at once rather than batched.
    public static void TrackingRealTime(string eventName, System.Collections.Generic.Dictionary<string, string> parameters)
    {
        Debug.Log("track " + eventName + " " + string.Join(",", parameters));
    }
}
