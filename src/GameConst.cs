// The game's fixed names and numbers.
public static class GameConst
{
    public const string AW_CONFIG_POST_FIX = ".cfg";
}
