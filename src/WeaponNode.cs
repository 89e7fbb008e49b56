// The player's amounts the talent page shows and spends: stamina (Tili, the player's hp), gold (coins) and cash (talent points).
using quarolio.data;

public static class WeaponNode
{
    public enum Type
    {
        Tili,
        Cash
    }

    private static PlayerInfo CurPlayer
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public static int Tili
    {
        get { return CurPlayer.Hp; }
    }

    public static int Gold
    {
        get { return CurPlayer.Coins; }
    }

    public static int Cash
    {
        get { return CurPlayer.TalentPoint; }
    }

    public static bool IsEnough(Type type, int count)
    {
        return (type == Type.Tili ? Tili : Cash) >= count;
    }

    // Too few talent points for the next draw.
    public static bool IsCashNotEnough()
    {
        return !IsEnough(Type.Cash, TalentOperation.DrawCost);
    }
}
