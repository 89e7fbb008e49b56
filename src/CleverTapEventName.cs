// Analytics event names.
public static class CleverTapEventName
{
    public const string RewardWinActivated = "RewardWinActivated";
}
