using UnityEngine;

// The game's analytics events, written to the log: rewards activated, the time a level was
// failed at, and custom events with their key-value pairs.
public class AnalysisTools : Singleton<AnalysisTools>
{
    public static void AnalysisReward(string eventName, bool isFree)
    {
        Debug.Log("Analysis " + eventName + " free=" + isFree);
    }

    public static void LevelFailTime()
    {
        Debug.Log("Analysis level time " + Time.time);
    }

    public void CustomSities(string eventName, string[] pairs)
    {
        Debug.Log("Analysis " + eventName + " " + string.Join(",", pairs));
    }
}
