// The names of the panels' script events.
public static class EventName
{
    public const string Cost = "Cost";
    public const string S_DrawCoin = "S_DrawCoin";
}
