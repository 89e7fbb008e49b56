using UnityEngine;

// The game's log: info lines of values and error lines.
public static class HeroRushLog
{
    public static void i(params object[] values)
    {
        Debug.Log(string.Join(" ", values));
    }

    public static void e(string message)
    {
        Debug.LogError(message);
    }
}
