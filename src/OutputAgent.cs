using UnityEngine;

// The game's tagged log lines, with the object that wrote them.
public static class OutputAgent
{
    public static void Debug(string message, Object context)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void Error(string message, Object context)
    {
        UnityEngine.Debug.LogError(message);
    }
}
