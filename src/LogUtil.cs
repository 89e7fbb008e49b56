using UnityEngine;

// The game's log calls, written to the engine's log.
public static class LogUtil
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
