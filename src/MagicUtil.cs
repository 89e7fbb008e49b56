using UnityEngine;

// The flows the game is in (logging in, wrapping a stage) and the timing of the event being run.
public static class MagicUtil
{
    public static bool IsInLoginFlow;
    public static bool IsInStageWrapperFlow;
    public static float EventStartTime;

    public static void StartEventTiming()
    {
        EventStartTime = Time.time;
    }
}
