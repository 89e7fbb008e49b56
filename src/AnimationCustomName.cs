// The names of the UI clips played by name.
public static class AnimationCustomName
{
    public const string ClipDefaultName = "Default";
    public const string InGameWinPanelJieSuanAni = "InGameWinPanel_JieSuan";
}
