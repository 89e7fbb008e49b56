using UnityEngine;

// Logs a message string as an error or a warning: "text".LogError().
public static class LogExtensions
{
    public static void LogError(this string message)
    {
        Debug.LogError(message);
    }

    public static void LogWarning(this string message)
    {
        Debug.LogWarning(message);
    }
}
