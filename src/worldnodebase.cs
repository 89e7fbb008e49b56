// Gives each loaded node its world id; a new level starts the ids over.
public static class worldnodebase
{
    private static int sLast;

    public static void ResetRandom()
    {
        sLast = 0;
    }

    public static int NextId()
    {
        return ++sLast;
    }
}
