// The names of the interface's events.
public static class EventKey
{
    public const string OnClickButton = "OnClickButton";
    public const string HandleLotteryData = "HandleLotteryData";
}
