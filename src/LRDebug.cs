using UnityEngine;

// The game's log.
public static class LRDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
