// The player's coins as the stage screens add them.
public class MyCoinsInfoManager : Singleton<MyCoinsInfoManager>
{
    public void AddCoins(int coins)
    {
        MoneySys.Instance.AddMoney(coins);
    }
}
