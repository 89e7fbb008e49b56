using UnityEngine;
using VELVEREN.Data;

// The bridge to the page hosting the game: hands it the bonus box of a settlement, written to the
// log and kept as the last one sent; the box's coins go into the player's coins.
public class JavaScriptInterface
{
    public static readonly JavaScriptInterface Inst = new JavaScriptInterface();

    public string LastCall;

    public void call_FF_BonusBox(PlayerShootParam? param, int itemId, bool isWin = false, bool isDouble = false)
    {
        LastCall = "call_FF_BonusBox(" + (param.HasValue ? param.Value.DollarChange + "," + param.Value.DiamondChange : "null") + "," + itemId + "," + isWin + "," + isDouble + ")";
        Debug.Log(LastCall);
        // The settlement's dollars, or on a double the reward just settled once more.
        MutiRewardDatas datas = DataHelper.CurRewardDatas;
        DataMgr.Purse.AddCoin(param.HasValue ? param.Value.DollarChange : isDouble && datas != null ? datas.DollarChange * datas.Multiple : 0);
    }
}
