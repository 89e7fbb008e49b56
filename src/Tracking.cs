using UnityEngine;

// Analytics events of the game. First version by area F; the ads area adds the real-time events.
public static class Tracking
{
    public static void Track(string eventName)
    {
        Debug.Log("track " + eventName);
    }
}
