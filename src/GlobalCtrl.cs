using UnityEngine;

// Traces the player's steps through an activity to the log.
public static class GlobalCtrl
{
    public static void Trace(int userId, TraceEventType eventType, int step)
    {
        Debug.Log("Trace " + eventType + " step " + step + " user " + userId);
    }
}
