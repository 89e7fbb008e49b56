// The kind of battle being fought.
public static class BateData
{
    public enum BattleType
    {
        Normal,
        DailyChallenge
    }

    public static BattleType CurrBattleType;
}
