// The interface sounds by clip name (under Resources/Sound).
public static class SoundConst
{
    public const string UI_pop = "UI_pop";
    public const string UI_box_Close = "UI_box_Close";
    public const string UI_box_Open = "UI_box_Open";
    public const string UI_box_Open_silent = "UI_box_Open_silent";
}
