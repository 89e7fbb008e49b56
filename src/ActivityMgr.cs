using System;

// The time-limited activity: whether the battle is part of it, and the notice that its treasure
// changed, which the activity screen listens to.
public static class ActivityMgr
{
    public static bool IsActivityMode;
    public static Action onTreasureChange;

    public static void OnTreasureChange()
    {
        if (onTreasureChange != null)
        {
            onTreasureChange();
        }
    }
}
