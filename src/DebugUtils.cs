using UnityEngine;

// The game's error log.
public static class DebugUtils
{
    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
