// The practice menu's keys and values: the daily free gold's view count key (by day), the guide
// step of the main menu, the weapon-in-use key and the coin sound.
public static class Const
{
    public const string Kview10Free = "view10Free";
    public const int KEnterMains = 1;
    public const string GWCurIndex = "GWCurIndex";
    public const string soundCoinUsed = "coin_used";
}
