// Names shared by the screens.
public static class CommonConst
{
    public const string CommonFont = "CommonFont";
}
