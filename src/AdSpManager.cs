// The ad placements' own events.
public static class AdSpManager
{
    // A lost dungeon battle was turned into a pass by watching an ad.
    public static void sendReThinkEvent()
    {
        GameCenter.fcAnalysisMang.sendEvent("ad_rethink", kv => kv.set("scene_id", "dungon"));
    }
}
