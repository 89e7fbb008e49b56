using UnityEngine;
using UnityEngine.UI;

// One slot of the dungeon's award box: the currency's icon (gold or talent points) and the amount.
public class DungonAwardItemCtrl : MonoBehaviour
{
    public GameObject goldIcon;
    public GameObject talentIcon;
    public Text amount;

    public void ShowDungonInfo(BossAward award)
    {
        goldIcon.SetActive(award.CurrencyType == 1);
        talentIcon.SetActive(award.CurrencyType != 1);
        amount.text = "x" + award.Amount;
    }
}
