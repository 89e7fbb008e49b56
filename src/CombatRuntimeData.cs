using quarolio.data;

// The battle's running data: the coins (the player's, saved on each gain), the ocean treasure
// box's level, and whether the ocean treasure is skipped.
public class CombatRuntimeData : Singleton<CombatRuntimeData>
{
    public int CurrentOceanTreasureLevel;
    public bool skipOceanTreasure;

    public int Coin
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer().Coins; }
    }

    public void AddCoin(int coins)
    {
        MoneySys.Instance.AddMoney(coins);
    }
}
