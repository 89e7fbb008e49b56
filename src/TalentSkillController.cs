/*
 * Shows one talent slot: its icon, level label, locked look, select highlight and tip text. When a
 * draw lands on the slot, it raises and stores the slot's level. The owner sets level before
 * calling InitData, which builds the label from it.
 */
using UnityEngine;
using UnityEngine.UI;
using quarolio;

public class TalentSkillController : MonoBehaviour
{
    public GameObject lockBg;
    public GameObject LevelBg;
    public Button btn;
    public GameObject tipsBg;
    public Text tips;
    public GameObject selectEffect;
    public GameObject lockIcon;
    public Text levelNum;
    public Sprite[] iconSp;
    public Image icon;

    private TalentDefine mTalent;
    private float mLastUpdateTime;
    private Color mIconGrayColor;
    [HideInInspector] public int level;

    private void Awake()
    {
        mIconGrayColor = new Color(.3f, .3f, .3f);
    }

    public void InitData(TalentDefine talentData)
    {
        // A null talent shows the fifth sprite grayed out with no level, as a locked slot, and
        // mTalent stays as it was.
        if (talentData == null)
        {
            icon.sprite = iconSp[4];
            icon.color = mIconGrayColor;
            levelNum.text = "";
            LevelBg.SetActive(false);
            lockBg.SetActive(true);
            lockIcon.SetActive(true);
            return;
        }
        mTalent = talentData;
        icon.sprite = iconSp[mTalent.type - 1];
        icon.color = Color.white;
        // Levels are stored from 0 and shown from 1, so level 0 reads LV.1.
        levelNum.text = "LV." + (level + 1);
        LevelBg.SetActive(true);
        lockBg.SetActive(false);
        lockIcon.SetActive(false);
    }

    public void ShowSelectEffect(bool show)
    {
        selectEffect.SetActive(show);
    }

    public bool IsSelect()
    {
        return selectEffect.activeSelf;
    }

    private void ShowTips()
    {
        // Runs every frame from Update, so the text follows the current level while the tip is
        // open and is empty otherwise.
        tips.text = tipsBg.activeSelf ? mTalent == null ? "" : mTalent.dirs[level] : "";
    }

    private void Update()
    {
        ShowTips();
    }

    public void RefreshLevelInfo()
    {
        // The drawn talent rises a level, up to its top level, and its row is written.
        level = Mathf.Min(level + 1, mTalent.maxLevel);
        // The clamp holds the level at maxLevel: with maxLevel 3, level 3 stays 3 instead of
        // becoming 4.
        levelNum.text = "LV." + (level + 1);
        if (Player.Talent.CheckIsUpgradeByID(mTalent.ID))
        {
            OperationDatabaseManager.Instance.InsertNewData("AccountTalent", "'" + Player.Instance().accountID + "', '" + mTalent.ID + "', '" + level + "'");
            return;
        }
        OperationDatabaseManager.Instance.InsertNewData("AccountTalent", "'" + Player.Instance().accountID + "', '" + mTalent.ID + "', '" + level + "'");
    }

    public TalentDefine GetTalentData()
    {
        return mTalent;
    }
}
