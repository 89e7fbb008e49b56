using quarolio.data;

// The current player's money: coins (money), diamonds (soldiers) and dollars (contribution), with
// the last change of each, and the game type being settled. Every change is saved.
public class MoneySys : Singleton<MoneySys>
{
    public int GameType;
    public int ChangeSoldierNum;
    public int ChangeContribution;

    private static PlayerInfo Player
    {
        get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
    }

    public int SoldierNum
    {
        get { return Player.Diamonds; }
    }

    public int ContributionNum
    {
        get { return Player.Dollars; }
    }

    public void AddMoney(int money)
    {
        DataMgr.Purse.AddCoin(money);
    }

    public void AddSoldierNum(int num)
    {
        Singleton<LocalDataManager>.Instance.SetCurrency(Global.CurrencyType.Diamond, num);
        ChangeSoldierNum = num;
    }

    public void AddContribution(int num)
    {
        Singleton<LocalDataManager>.Instance.SetCurrency(Global.CurrencyType.Dollar, num);
        ChangeContribution = num;
    }
}
