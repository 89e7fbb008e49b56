// The panels named in the statistics.
public static class MyPanelPath
{
    public const string ANDButtonPanelPath = "UI/ANDButtonPanel";
    public const string TransferHintPanelPath = "UI/TransferHintPanel";
}
