using UnityEngine;

// The last message for the screen's log, also written to the log.
public static class ScreenLog
{
    private static string message;

    public static string msg
    {
        get { return message; }
        set
        {
            message = value;
            Debug.Log(value);
        }
    }
}
