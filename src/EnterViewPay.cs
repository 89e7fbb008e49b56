using System;
using System.Collections;
using UnityEngine.UI;

// Pays for the box in the box prop's currency, then opens it; without the money the not-enough-coin tip
// shows and the box button comes back (EnterViewPanel's and EnterView's HandleAds).
public static class EnterViewPay
{
    public static IEnumerator PayThenOpen(Global.CurrencyType type, Button btnAD, Action tipNoMoney, Action open)
    {
        if (!DataMgr.Purse.Pay(type, GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1().AMOUNT))
        {
            tipNoMoney();
            btnAD.transform.parent.gameObject.SetActive(true);
            yield break;
        }
        yield return null;
        open();
    }
}

public partial class EnterViewPanel
{
    private IEnumerator HandleAds(Global.CurrencyType type)
    {
        return EnterViewPay.PayThenOpen(type, btnAD, TipOfNoEnoughCoin, OnPlayBoxOpenAni);
    }
}

public partial class EnterView
{
    private IEnumerator HandleAds(Global.CurrencyType type)
    {
        return EnterViewPay.PayThenOpen(type, btnAD, TipOfNoEnoughCoin, OnPlayBoxOpenAni);
    }
}
