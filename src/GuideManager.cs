// The beginner guide: the step it has reached (0 before it starts), read from the player's saved
// guide levels, so that the next start goes on from there.
public static class GuideManager
{
    public static int step
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer().GuideLVs.Count; }
    }
}
