/*
 * Shows the score popup after a shot: ShowRingNum fills in the ring, the combo count and the combo
 * total, picks a grade sprite in the Chinese or other variant by Global.isCnVersion, plays the
 * animation and returns a fixed display time for the caller to wait.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShootResult : MonoBehaviour
{

    [SerializeField]
    private Animation animCtrl;

    [SerializeField]
    private Text txt_Result_Common;

    [SerializeField]
    private Sprite great;

    [SerializeField]
    private Sprite great_cn;

    [SerializeField]
    private Sprite Wonderful;

    [SerializeField]
    private Sprite Wonderful_cn;

    [SerializeField]
    private Sprite perfect;

    [SerializeField]
    private Sprite perfect_cn;

    [SerializeField]
    private Image achievement;

    [SerializeField]
    private Image achievementNew;

    [SerializeField]
    private GameObject common;

    [SerializeField]
    private GameObject combo;

    [SerializeField]
    private Text comboCount;

    [SerializeField]
    private Text comboScore;

    [SerializeField]
    private Text txt_Miss_Result;

    // Shows the ring scored, or the combo when the shot hit several targets, with the grade for a
    // new achievement (great, wonderful from 8, perfect at 10). Returns how long it stays.
    public float ShowRingNum(int num, int countOfHit, bool isMakeAchievement, Global.WeaponType type)
    {
        // One hit or none shows the plain ring panel; two or more show the combo panel, whose
        // score is ring times hits, so 9 with 3 hits shows 27.
        common.SetActive(countOfHit <= 1);
        combo.SetActive(countOfHit > 1);
        txt_Result_Common.text = num.ToString();
        comboCount.text = countOfHit.ToString();
        comboScore.text = (num * countOfHit).ToString();
        // The sprite below is picked even when the achievement image stays hidden.
        achievement.gameObject.SetActive(isMakeAchievement);
        if (num >= 10)
            achievement.sprite = Global.isCnVersion ? perfect_cn : perfect;
        else if (num >= 8)
            achievement.sprite = Global.isCnVersion ? Wonderful_cn : Wonderful;
        else
            achievement.sprite = Global.isCnVersion ? great_cn : great;
        animCtrl.Play();
        // The time returned is fixed at 1 s, not taken from the clip's length.
        return 1.0f;
    }

    /// <summary>
    /// Shows nothing; it only gives the same 1 s display time.
    /// </summary>
    public float showMiss()
    {
        return 1.0f;
    }
}
