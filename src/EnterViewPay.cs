using System.Collections;

public partial class EnterViewPanel
{
    // Pays for the box in the box prop's currency, then opens it; without the money the not-enough-coin tip
    // shows and the box button comes back.
    private IEnumerator HandleAds(Global.CurrencyType type)
    {
        if (!DataMgr.Purse.Pay(type, GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1().AMOUNT))
        {
            TipOfNoEnoughCoin();
            btnAD.transform.parent.gameObject.SetActive(true);
            yield break;
        }
        yield return null;
        OnPlayBoxOpenAni();
    }
}

public partial class EnterView
{
    // As EnterViewPanel's: pays for the box, then opens it, or shows the not-enough-coin tip.
    private IEnumerator HandleAds(Global.CurrencyType type)
    {
        if (!DataMgr.Purse.Pay(type, GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1().AMOUNT))
        {
            TipOfNoEnoughCoin();
            btnAD.transform.parent.gameObject.SetActive(true);
            yield break;
        }
        yield return null;
        OnPlayBoxOpenAni();
    }
}
