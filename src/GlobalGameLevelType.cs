// The kinds of level the settlement pays for.
public partial class Global
{
    public enum GameLevelType
    {
        tutorial,
        fightGold,
        events,
        dailyChallenge
    }
}
