// The ad-reward panel's kinds: how a weapon is sold, where a rewarded ad is asked for, and which
// way a reward icon turns.
public partial class Global
{
    public enum WeaponBuyType
    {
        NORMAL,
        GIFT,
        EVENT
    }

    public enum NodeFilter
    {
        LuckyDraw = 10000
    }

    public enum Video_ShowPos
    {
        Shop_Unlock
    }

    public enum RotateDirection
    {
        Clockwise,
        CounterClockwise
    }
}
