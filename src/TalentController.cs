/*
 * Runs the talent draw screen. Start fills the slots from the talent table and the player's
 * levels. A press picks a slot by weighted chance and starts a spin in Update, which steps a
 * highlight around the six slots with a growing delay. When the spin stops, the result panel shows
 * the drawn talent's old and new levels, and confirming raises that slot's level and records the
 * draw. mCurDrawID holds the drawn slot 1-based and links the press, the spin end and the result.
 * While mSlowMoveToTarget is set, Update also slides the panel toward a pointer position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using quarolio;
using System;
using System.Linq;
using static Config.TalentConfig;

public class TalentController : MonoBehaviour
{
    public const float btnOffsetY = 20f;

    public GameObject cashIcon;
    public GameObject btnArrow;
    public Text moreCash;
    public GameObject noCashTips;
    public Text noCash;
    public Button drawBtn;

    public Text havePonit;
    public Text costPoint;
    public Text tiliNum;
    public Text goldNum;
    public Text drawCount;

    public TalentSkillController[] skills;
    private int mCurDrawID;
    private int mCostPoint;

    private float mDuring;
    private bool mIsUpdate;
    private float mLastUpdateTime;
    private float mPerUpdateTime;
    private int mCurSelectIndex;
    private int mUpdateIndex;

    public GameObject resultPanel;
    public Button okBtn;
    public Text preLevelNum;
    public Text curLevelNum;
    public Text skillTips;
    public Image icon;

    private UIBookMarkPanel uiBookMarkPanel;

    private bool mSlowMoveToTarget;
    private int mSlowMoveCount;

    public void Awake()
    {
        drawBtn.GetComponent<UIEventTrigger>().onPress += OnPressBtn;
        okBtn.GetComponent<UIEventTrigger>().onPress += OnPressResult;
        // float.MaxValue makes Time.time minus it negative, so the spin branch in Update can't run
        // until a press sets a real start time.
        mLastUpdateTime = float.MaxValue;
        mDuring = .1f;
    }

    private void Start()
    {
        // The slots show the talent table in order, each at the player's level of that talent.
        for (int i = 0; i < skills.Length; i++)
        {
            // Slots past the table's talent count get null, which InitData shows as locked; a
            // talent the player lacks gets level 0.
            TalentDefine talent = i < TalentDefineProvider.SkillCount ? DBManager.Instance.Tables.Talent[i] : null;
            int level;
            skills[i].level = talent != null && DataManager.Manager<PlayerManager>().GetCurPlayer().TalentSkills.TryGetValue(talent.ID, out level) ? level : 0;
            skills[i].InitData(talent);
        }
        RefreshUI();

        if (WeaponNode.IsCashNotEnough())
        {
            cashIcon.SetActive(true);
            btnArrow.SetActive(true);
            moreCash.gameObject.SetActive(true);
        }
        else
        {
            cashIcon.SetActive(false);
            btnArrow.SetActive(false);
            moreCash.gameObject.SetActive(false);
        }
    }

    public void SetBookMarkPanel(UIBookMarkPanel bookMark)
    {
        uiBookMarkPanel = bookMark;
    }


    private void RefreshUI()
    {
        tiliNum.text = WeaponNode.Tili.ToString();
        goldNum.text = WeaponNode.Gold.ToString();
        drawCount.text = string.Format(StringID.Find(102), Player.Talent.GetDrawCount());

        // Same check as in Start, but here the cost text is also swapped with the more-cash hint.
        if (WeaponNode.IsCashNotEnough())
        {
            cashIcon.SetActive(true);
            btnArrow.SetActive(true);
            moreCash.gameObject.SetActive(true);
            costPoint.gameObject.SetActive(false);
        }
        else
        {
            cashIcon.SetActive(false);
            btnArrow.SetActive(false);
            moreCash.gameObject.SetActive(false);
            costPoint.gameObject.SetActive(true);
        }

        havePonit.text = WeaponNode.Cash.ToString();
        GetCostPoint();
        costPoint.text = mCostPoint.ToString();
    }



    private void Update()
    {
        // A step happens only while a spin runs and once mPerUpdateTime has passed since the
        // previous step.
        if (Time.time - mLastUpdateTime > mPerUpdateTime && mIsUpdate)
        {
            mUpdateIndex++;
            // The index is raised before use and wraps over the six slots, so a fresh controller
            // starts on slot 1.
            mUpdateIndex %= 6;

            skills[mUpdateIndex].ShowSelectEffect(!skills[mUpdateIndex].IsSelect());

            // The spin stops once the wait since the previous step reaches TalentCountTime.
            // The wait grows by mDuring each step (0, 0.1, 0.2 s and so on), so the highlight
            // slows down before it stops.
            if (mLastUpdateTime + TalentCountTime <= Time.time)
            {
                mIsUpdate = false;
                mLastUpdateTime = float.MaxValue;
                // Toggling can leave other slots lit, so the drawn slot is forced on before the
                // result is shown.
                skills[mCurDrawID - 1].ShowSelectEffect(true);
                resultPanel.SetActive(true);
                ShowTalentResult();
            }
            else
            {
                mPerUpdateTime += mDuring;
                mLastUpdateTime = Time.time;
            }
        }

        if (mSlowMoveToTarget)
        {
            // The slide gives up after about 21 frames, or at once when no bookmark panel was set.
            if (!uiBookMarkPanel || mSlowMoveCount > 20)
            {
                mSlowMoveToTarget = false;
                return;
            }

            for (int i = 0; i < 6; ++i)
            {
                skills[i].tipsBg.SetActive(false);
            }

            this.gameObject.SetActive(true);
            UIBookMarkPanel.SendQuizEvent(0);

            var pos = uiBookMarkPanel.index == 0 ? PointerNode.Pos : PointerNode.Pos1;
            // Moves a quarter of the remaining gap each frame: going from x 0 toward 100 it
            // reaches 25, 43.75, 57.8 and so on, nearing the target without overshooting.
            var currentPos = Vector3.Lerp(new Vector3(GetComponent<RectTransform>().anchoredPosition.x, 0, 0), new Vector3(pos.x, 0, 0), .25f);
            GetComponent<RectTransform>().anchoredPosition = new Vector2(currentPos.x, 0);

            var diffX = Mathf.Abs(pos.x - currentPos.x);

            if (diffX <= .1f)
            {
                mSlowMoveToTarget = false;
                mSlowMoveCount = 0;
                // Event 1 is sent only on arrival and only for bookmark index 1.
                if (uiBookMarkPanel.index == 1)
                {
                    UIBookMarkPanel.SendQuizEvent(1);
                }
            }

            mSlowMoveCount += 1;
        }

    }

    private void SelectOneCell()
    {
        var selectedId = skills[mCurSelectIndex].GetTalentData().ID;
        TalentModel.Instance.AnotherPlayerTalent.Add(selectedId);
        mCurSelectIndex = 0;

        uiBookMarkPanel.ChapteListOpen();
    }

    private void OnPressBtn()
    {
        // A press is ignored during a spin, once every talent is at its top level, or when stamina
        // or cash is below the draw's cost.
        GetCostPoint();
        if (mIsUpdate || TalentDefineProvider.SkillCount <= Player.Talent.skillList.Count || !WeaponNode.IsEnough(WeaponNode.Type.Tili, mCostPoint) || !WeaponNode.IsEnough(WeaponNode.Type.Cash, mCostPoint)) return;
        // The slot is drawn by its chance (in percent) among the talents below their top level.
        // GetRandomTalent gives the 1-based slot, so cur is 0 to Count-1.
        Dictionary<int, int> rates = TalentSkillRates.Where(r => !Player.Talent.skillList.Contains(skills[r.Key - 1].GetTalentData().ID)).ToDictionary(r => r.Key, r => r.Value);
        // Random.Range with ints excludes its upper bound, so the +1 makes the roll run from 1 to
        // the total of the chances.
        int cur = GetRandomTalent(rates, rates.Values.Sum() + 1) - 1;
        mCurDrawID = cur + 1;
        mIsUpdate = true;
        mLastUpdateTime = Time.time;
        mPerUpdateTime = 0f;

        for (int i = 0; i < skills.Length; i++)
        {
            skills[i].ShowSelectEffect(false);
        }

        TalentOperation.Instance.Draw(1, cur);
        // Refreshing after the draw shows the new draw count and the cost of the next draw.
        RefreshUI();
    }

    private void GetCostPoint()
    {
        // The base cost plus the rise per draw made, e.g. base 5 and no rise: every draw costs 5.
        mCostPoint = CostPoint + (Player.Talent.GetDrawCount() * AddPointPerLevel);
    }

    private int GetRandomTalent(Dictionary<int, int> talentRates, int maxRate)
    {
        int rate = UnityEngine.Random.Range(1, maxRate);
        int rateTotal = 0;
        int tempIndex = 0;

        // Adds chances in map order until the sum reaches the roll: with {1:30, 2:70}, a roll of
        // 45 passes 30, reaches 100 on key 2 and returns 2. An empty map returns 0.
        foreach (var item in talentRates)
        {
            rateTotal += item.Value;
            tempIndex = item.Key;
            if (rateTotal >= rate)
            {
                break;
            }
        }

        return tempIndex;
    }

    private void ShowTalentResult()
    {
        var data = skills[mCurDrawID - 1].GetTalentData();
        var lv = skills[mCurDrawID - 1].level;
        preLevelNum.text = lv.ToString();
        curLevelNum.text = (lv + 1).ToString();
        // Talent types are 1-based, so type 1 uses the first sprite.
        icon.sprite = skills[mCurDrawID - 1].iconSp[data.type - 1];
        // The first description is used for a talent not yet learned (level 0), the second for any
        // later level.
        skillTips.text = data.dirs[lv == 0 ? 0 : 1];
    }

    private void OnPressResult()
    {
        // The level is raised and its row written before the draw count is bumped and the table
        // written.
        skills[mCurDrawID - 1].RefreshLevelInfo();
        OperationDatabaseManager.Instance.InsertColumn("Account", "TalentDrawCount", "TalentDrawCount+1", "AccountID = " + Player.Instance().accountID);
        uiBookMarkPanel.ChapteListOpen();
        TalentOperation.Instance.WriteTable();
    }
}
