// Where the coins of a capital update came from.
public static class ShotBow
{
    public enum SOURCE
    {
        BOX,
        BOX_FREE,
        SETTLE
    }
}
