/*
 * Drives one slot of the treasure bar. InitData reads a box definition, takes the slot's gun,
 * costs and fragment target, stores a required total in UIUsedGunCount, and fills the bar from the
 * fragments had plus costs over that total. It then sets the obtain state and the visible markers:
 * can-get, no-get, done, star, crown, number, red sign and gun level. OnBtnClick hands a slot that
 * can be obtained to GameView.ShowResult. TreasureController calls InitData, Hide, HideBar and
 * BoxObtainState.
 */
using AW.Game;
using quarolio;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TreasureBoxCtrl : MonoBehaviour
{
    public enum ObtainState
    {
        NoObtain,
        CanObtain,
        Obtained
    }

    public int index;

    public GameObject barBg;

    public Image bar;

    public GameObject canGet;

    public GameObject noGet;

    public GameObject getDone;

    public GameObject star;

    public GameObject crown;

    public Text number;

    public Button btn;

    public GameObject redSign;

    private int mGunID;

    private int mCostNum;

    private int mPreCostNum;

    private int mFragmentNum;

    private TreasureBoxCtrl.ObtainState mIsObtain;

    private bool openState;

    private GameView mGv;

    private void Start()
    {
        btn.onClick.AddListener(new UnityEngine.Events.UnityAction(OnBtnClick));
        mGv = GameView.instance;
    }

    /// <summary>
    /// Math.Max keeps the index at 0 or above when currentStep is 0. Only a box that can be obtained
    /// opens the result, and only once: it is obtained then.
    /// </summary>
    private void OnBtnClick()
    {
        if (mGv != null)
        {
            // Sets a map refresh when the guide step matches and the previous step's box id equals
            // this slot's gun ID.
            if (mGv.currentStep == GuideManager.step && TreaseureManager.Instance.treasureList[Mathf.Max(0, mGv.currentStep - 1)].id == mGunID)
            {
                GlobalData.RefreshMap = true;
            }
            if (mIsObtain == ObtainState.CanObtain)
            {
                mIsObtain = ObtainState.Obtained;
                HideBar(true);
                bar.fillAmount = 1;
                mGv.ShowResult(mGunID, mFragmentNum);
            }
        }
    }

    public void InitData(TreasureBoxDefine data, GameView gv)
    {
        this.mGv = gv;
        // The slot's gun is the last reward, so rewardArray must not be empty.
        this.mGunID = data.rewardArray[data.rewardArray.Length - 1];
        this.mCostNum = (int.Parse(data.cost[0]) == 1) ? 0 : int.Parse(data.cost[1]);
        // A preCost starting with 1 or 2 counts as 0 without reading preCost[1], which the
        // one-entry placeholder {"1"} needs; likewise cost {"3", "0"} reads cost[1] and gives 0.
        this.mPreCostNum = (int.Parse(data.preCost[0]) == 1 || int.Parse(data.preCost[0]) == 2) ? 0 : int.Parse(data.preCost[1]);
        this.mFragmentNum = data.maxFragmentNum;
        int num = this.mGunID % 100000;
        int num2 = this.mFragmentNum;
        int num3 = GameData.Instance.PlayerProp.GunStatusData.FragmentDic[num];
        Dictionary<int, int> uiusedGunCount = GameData.Instance.PlayerProp.GunStatusData.UIUsedGunCount;
        int num4;
        if (PlayerPrefsManager.GetBool("getStarReward" + data.id, false) || PlayerPrefsManager.GetBool("getCrownReward" + data.id, false))
        {
            // << binds looser than +, so the whole sum is doubled: target 50 and preCost 10 give
            // 220 with star bit 2 set, else 110.
            num4 = this.CheckBit(data.starCondition, 2) == 1 ? (2 * this.mFragmentNum + this.mPreCostNum << 1) : (2 * this.mFragmentNum + this.mPreCostNum);
        }
        else
        {
            // When unclaimed, each set bit 2 adds (target + preCost) << 1 on top of 2 × target +
            // preCost; with both bits set, 120 + 120 + 110 = 350.
            num4 = (this.CheckBit(data.starCondition, 2) == 1 ? this.mFragmentNum + this.mPreCostNum << 1 : 0) + (this.CheckBit(data.crownCondition, 2) == 1 ? this.mFragmentNum + this.mPreCostNum << 1 : 0) + (2 * this.mFragmentNum + this.mPreCostNum);
        }
        if (uiusedGunCount.ContainsKey(this.mGunID))
        {
            uiusedGunCount[this.mGunID] = num4;
        }
        else
        {
            uiusedGunCount.Add(this.mGunID, num4);
        }
        // The placeholder box, with target and preCost 0, always lands here.
        if (num4 <= 0)
        {
            UnityEngine.Debug.LogError("数值有误,expect>0");
        }
        int num5 = this.mCostNum + this.mPreCostNum;
        // Obtained needs both flags, or the box opened from this slot; otherwise the slot of the
        // current step can be obtained once its bar is full.
        if (PlayerPrefsManager.GetBool("getStarReward" + data.id, false) && PlayerPrefsManager.GetBool("getCrownReward" + data.id, false))
        {
            this.mIsObtain = TreasureBoxCtrl.ObtainState.Obtained;
        }
        else
        {
            // mIsObtain survives earlier InitData calls on this slot, so a slot already obtained
            // keeps its bar hidden.
            if ((num == 4 && this.mGunID <= 4) || this.mIsObtain == ObtainState.Obtained)
            {
                barBg.SetActive(false);
            }
            else
            {
                // Fill is (target + costs + fragments had) over the required total: 50 + 10 + 40
                // over 110 is about 0.91.
                bar.fillAmount = Mathf.Min(1f, (float)(num2 + num5 + num3) / (float)uiusedGunCount[this.mGunID]);
            }
            // The colour uses the state from before the recompute further down.
            bar.color = ((this.mIsObtain == ObtainState.CanObtain) ? new Color(0.7607843f, 0.10980392f, 0.08235294f) : Color.yellow);
        }
        noGet.SetActive(this.mIsObtain == ObtainState.NoObtain);
        
        // Slots before the current step lose their bar, markers and red sign.
        if (mGv.currentStep > index)
        {
            redSign.SetActive(false);
            barBg.SetActive(false);
            noGet.SetActive(false);
            bar.gameObject.SetActive(false);
        }
        else
        {
            if (this.mIsObtain != ObtainState.Obtained)
            {
                this.mIsObtain = bar.fillAmount >= 1 ? ObtainState.CanObtain : ObtainState.NoObtain;
                noGet.SetActive(this.mIsObtain == ObtainState.NoObtain);
            }
            canGet.SetActive(bar.fillAmount >= 1);
            redSign.SetActive(bar.fillAmount >= 1);
            if ((num == 4 && this.mGunID <= 4) || this.mIsObtain == ObtainState.Obtained)
            {
                getDone.SetActive(true);
            }
            else
            {
                if (this.CheckBit(data.starCondition, 0) == 1 && data.id < 50)
                {
                    star.SetActive(true);
                    number.text = "" + num2;
                }
                else
                {
                    star.SetActive(false);
                }
                if (this.CheckBit(data.crownCondition, 0) == 1 && data.id < 50)
                {
                    crown.SetActive(true);
                    number.text = "" + num2;
                }
                else
                {
                    crown.SetActive(false);
                }
                if (data.id >= 50)
                {
                    star.SetActive(false);
                    crown.SetActive(false);
                    string[] values = DictionaryConst.line[data.id.ToString()].Split(',');
                    // Boxes from id 50 show values[index - 1] of their comma list once target / 70
                    // reaches index: target 140 shows values[1] at index 2 and "?" at index 3 or
                    // 0.
                    if (index >= 1 && num2 / 70 >= index)
                    {
                        number.text = values[index - 1];
                    }
                    else
                    {
                        number.text = "?";
                    }
                }
            }
        }
        // The level is the None reward per reward entry, capped at 10; each gunLevels object name
        // must parse as an int.
        int num6 = data.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.None) / data.rewardArray.Length;
        if (num6 >= 10)
        {
            num6 = 10;
        }
        foreach (GameObject gameObject in this.mGv.gunLevels)
        {
            if (num6 == int.Parse(gameObject.name))
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        // Runs last, so it overrides every earlier red sign choice: only the slot at index
        // currentStep - 1 shows it, and only while IsShowSign holds.
        if (mGv.currentStep == index + 1 && mGv.IsShowSign)
        {
            redSign.SetActive(true);
        }
        else
        {
            redSign.SetActive(false);
        }
    }

    private int CheckBit(int a, int bit)
    {
        // Shift binds tighter than &, so this is (a >> bit) & 1; CheckBit(5, 2) is 1.
        return a >> bit & 1;
    }

    public void Hide(bool flag)
    {
        // The markers are turned off whatever flag is; InitData turns the needed ones back on, so
        // callers hide before initialising real slots.
        base.GetComponent<RectTransform>().parent.GetComponent<Image>().enabled = flag;
        bar.enabled = flag;
        canGet.SetActive(false);
        noGet.SetActive(false);
        getDone.SetActive(false);
        star.SetActive(false);
        crown.SetActive(false);
        number.enabled = flag;
        btn.GetComponent<Image>().enabled = flag;
        redSign.SetActive(false);
    }

    public void HideBar(bool flag)
    {
        bar.transform.parent.gameObject.SetActive(!flag);
    }

    public TreasureBoxCtrl.ObtainState BoxObtainState()
    {
        return this.mIsObtain;
    }
}
