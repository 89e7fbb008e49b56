// The design screen size that screen positions are scaled against.
public static class Format
{
    public const float WIDTH = 1280f;
    public const float HEIGHT = 720f;
}
