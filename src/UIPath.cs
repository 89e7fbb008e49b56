// The prefabs of the UI panels, under Resources.
public static class UIPath
{
    public const string HomePanel = "UI/HomePanel";
    public const string PropGuidePanel = "UI/PropGuidePanel";
    public const string UITransferSchedule = "UI/UITransferSchedule";
    public const string UIGoldRequest = "UI/UIGoldRequest";
}
