// The beginner guide: the step it has reached (0 before it starts).
public static class GuideManager
{
    public static int step;
}
