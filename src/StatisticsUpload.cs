using UnityEngine;

// Reports a UI event (its name, the panel and a detail) to the game's statistics; no statistics
// backend runs here, so it goes to the log.
public static class StatisticsUpload
{
    public static void Upload(string eventName, string panel, string detail = "")
    {
        Debug.Log("statistics " + eventName + " " + panel + " " + detail);
    }
}
