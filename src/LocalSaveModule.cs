// Counts kept for the session. First version by area F (the blasted barrels by colour); other
// areas add their saved values.
public static class LocalSaveModule
{
    public static int blueCount;
    public static int greenCount;
    public static int redCount;
}
