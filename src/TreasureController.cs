/*
 * Runs the treasure panel. Start registers the open button, runs TreaseureManager.Init, then
 * RefreshBoxInfo and RefreshRedSign. RefreshBoxInfo picks the first unclaimed box, or box 300,
 * maps its id to GameView.currentStep, checks the map value for the step, then initialises every
 * TreasureBoxCtrl slot and shows the gun level. Real slots take the box, and extra slots take a
 * placeholder and are hidden. RefreshRedSign raises a red sign when the current star or crown
 * count beats the stored one. OnClickOpenBtn toggles the panel between two heights.
 */
using quarolio;
using System;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class TreasureController : MonoBehaviour
{
    public const int unLockLevel = 10;

    /// <summary>
    /// OnClickOpenBtn writes these heights and positions as literals, so a change here must be made
    /// there too.
    /// </summary>
    public const float openHeight = 510f;

    public const float closeHeight = 240f;

    public const float openBtnHeight = -440f;

    public const float closeBtnHeight = -170f;

    public GameObject starIcon;

    public GameObject crownIcon;

    public Text allNumber;

    public Button openBtn;

    public GameObject gunTips;

    public GameObject arrowUp;

    public GameObject arrowDown;

    public RectTransform BgTran;

    public TreasureBoxCtrl[] boxArray;

    public GameObject[] gunLevels;

    public Image gunIcon;

    public Text fragmentNum;

    public GameObject redSign;

    public GameView gv;

    private bool mIsOpen;

    private RectTransform mBtnRectTran;

    private float mTipX;

    private TreasureBoxDefine boxData;

    private SpriteAtlas m_spriteAtlas;

    private void Awake()
    {
        mBtnRectTran = openBtn.GetComponent<RectTransform>();
        // Kept so ShowGunTip can mirror the tip to either side.
        mTipX = gunTips.transform.localPosition.x;
    }

    private void OnDestroy()
    {
        TreasureBoxDefine.Reset();
    }

    private void Start()
    {
        openBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(OnClickOpenBtn));
        // Init must run first: it fills treasureList, which GetFirstTreasure sorts and reads, and
        // computes the counts RefreshRedSign compares.
        TreaseureManager.Instance.Init();
        RefreshBoxInfo();
        RefreshRedSign();
    }

    private void RefreshBoxInfo()
    {
        // The Treasure challenge shows the star total; any other type shows the crown total.
        if (GlobalData.ChallengeType == SmallGameType.Treasure)
        {
            allNumber.text = TreaseureManager.Instance.AllStarCount.ToString();
        }
        else
        {
            allNumber.text = TreaseureManager.Instance.AllCrownCount.ToString();
        }
        // The chosen box is kept, so later calls reuse it.
        if (boxData == null)
        {
            boxData = TreaseureManager.Instance.GetFirstTreasure();
            if (boxData == null)
            {
                // Falls back to box 300 when every box is claimed.
                boxData = TreasureBoxDefine.GetValue(300);
            }
        }
        // Still null only if box 300 has no definition; the step and slots are then left
        // untouched.
        if (boxData == null)
        {
            Debug.LogError(this + "：获取宝箱信息失败");
            return;
        }
        // Ids 1 to 30 map in threes, step = (id + 2) / 3, so id 8 gives 3; 50-54 give 11; 220, 240
        // and 260 give 12-14; 280-300 give 15; 320 to 480 in twenties give 16-24; any other id
        // keeps 0.
        gv.currentStep = 0;
        if (boxData.id >= 1 && boxData.id <= 3)
        {
            gv.currentStep = 1;
        }
        else if (boxData.id >= 4 && boxData.id <= 6)
        {
            gv.currentStep = 2;
        }
        else if (boxData.id >= 7 && boxData.id <= 9)
        {
            gv.currentStep = 3;
        }
        else if (boxData.id >= 10 && boxData.id <= 12)
        {
            gv.currentStep = 4;
        }
        else if (boxData.id >= 13 && boxData.id <= 15)
        {
            gv.currentStep = 5;
        }
        else if (boxData.id >= 16 && boxData.id <= 18)
        {
            gv.currentStep = 6;
        }
        else if (boxData.id >= 19 && boxData.id <= 21)
        {
            gv.currentStep = 7;
        }
        else if (boxData.id >= 22 && boxData.id <= 24)
        {
            gv.currentStep = 8;
        }
        else if (boxData.id >= 25 && boxData.id <= 27)
        {
            gv.currentStep = 9;
        }
        else if (boxData.id >= 28 && boxData.id <= 30)
        {
            gv.currentStep = 10;
        }
        else if (boxData.id >= 50 && boxData.id <= 54)
        {
            gv.currentStep = 11;
        }
        else if (boxData.id == 220)
        {
            gv.currentStep = 12;
        }
        else if (boxData.id == 240)
        {
            gv.currentStep = 13;
        }
        else if (boxData.id == 260)
        {
            gv.currentStep = 14;
        }
        else if (boxData.id <= 300 && boxData.id >= 280)
        {
            gv.currentStep = 15;
        }
        else if (boxData.id == 320)
        {
            gv.currentStep = 16;
        }
        else if (boxData.id == 340)
        {
            gv.currentStep = 17;
        }
        else if (boxData.id == 360)
        {
            gv.currentStep = 18;
        }
        else if (boxData.id == 380)
        {
            gv.currentStep = 19;
        }
        else if (boxData.id == 400)
        {
            gv.currentStep = 20;
        }
        else if (boxData.id == 420)
        {
            gv.currentStep = 21;
        }
        else if (boxData.id == 440)
        {
            gv.currentStep = 22;
        }
        else if (boxData.id == 460)
        {
            gv.currentStep = 23;
        }
        else if (boxData.id == 480)
        {
            gv.currentStep = 24;
        }
        
        // With a false Result for gv.CurStep, the slots and gun level are left as they were.
        if (!gv.GetMapValueByStep(gv.CurStep).Result)
        {
            return;
        }
        for (int i = 0; i < boxArray.Length; i++)
        {
            TreasureBoxCtrl treasureBoxCtrl = boxArray[i];
            // Slots past the box's rewards get a blank box with one reward of 0 and zero costs,
            // then are hidden.
            if (boxData.rewardArray.Length <= i)
            {
                TreasureBoxDefine boxDefine = new TreasureBoxDefine();
                boxDefine.rewardArray = new int[] { 0 };
                boxDefine.cost = new string[] { "3", "0" };
                boxDefine.preCost = new string[] { "1" };
                boxDefine.maxFragmentNum = 0;
                treasureBoxCtrl.InitData(boxDefine, gv);
                treasureBoxCtrl.Hide(false);
            }
            else
            {
                // Every real slot receives the same box, so each shows its last reward; Hide comes
                // first because it clears markers that InitData sets.
                treasureBoxCtrl.Hide(true);
                treasureBoxCtrl.InitData(boxData, gv);
                if (boxData.id >= 50)
                {
                    if (treasureBoxCtrl.BoxObtainState() == TreasureBoxCtrl.ObtainState.Obtained)
                    {
                        starIcon.SetActive(false);
                        crownIcon.SetActive(false);
                    }
                }
                // The bar of slot 2i + 1 hides, where boxArray has one, for a box of id 50 or more
                // and for a step already past.
                if ((boxData.id >= 50 || gv.currentStep > i) && i * 2 + 1 < boxArray.Length)
                {
                    // Example: with six slots, i = 0, 1, 2 hide the bars on slots 1, 3 and 5; i =
                    // 3 would need slot 7 and is skipped.
                    boxArray[i * 2 + 1].HideBar(true);
                }
            }
        }
        // Same rule as the slots: 24 over 3 rewards shows level 8, and 40 over 2 is capped at 10.
        int num = boxData.GetFragmentRewardByType(TreasureBoxDefine.FragmentRewardType.None) / boxData.rewardArray.Length;
        if (num >= 10)
        {
            num = 10;
        }
        foreach (GameObject gameObject in gunLevels)
        {
            if (num == int.Parse(gameObject.name))
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    private void RefreshRedSign()
    {
        bool flag = false;
        if (GlobalData.ChallengeType == SmallGameType.Treasure)
        {
            // Example: stored 4 with 7 current stars stores 7 and raises the sign; on the next
            // visit 7 equals 7 and nothing changes.
            if (PlayerPrefsManager.GetInt("starStarNum", 0) < TreaseureManager.Instance.CurStarCount)
            {
                PlayerPrefsManager.SetInt("starStarNum", TreaseureManager.Instance.CurStarCount);
                PlayerPrefsManager.Save();
                flag = true;
            }
        }
        else if (PlayerPrefsManager.GetInt("crownStarNum", 0) < TreaseureManager.Instance.CurCrownCount)
        {
            PlayerPrefsManager.SetInt("crownStarNum", TreaseureManager.Instance.CurCrownCount);
            PlayerPrefsManager.Save();
            flag = true;
        }
        if (flag)
        {
            if (redSign != null)
            {
                redSign.SetActive(true);
                // DestroyImmediate removes the old tip at once, so the GetComponent below finds
                // the new one; a deferred Destroy would leave both for the frame.
                UnityEngine.Object.DestroyImmediate(redSign.GetComponent<RedPointTip>());
                redSign.AddComponent<RedPointTip>().showOrHide = false;
                redSign.GetComponent<RedPointTip>().Refresh();
            }
        }
    }

    private void OnClickOpenBtn()
    {
        // Open is 510 high with the button at -440 and the down arrow; closed is 240 high with the
        // button at -170 and the up arrow.
        if (mIsOpen)
        {
            ((RectTransform)base.transform).sizeDelta = new Vector2(((RectTransform)base.transform).sizeDelta.x, 240f);
            ((RectTransform)BgTran.transform.parent).sizeDelta = new Vector2(((RectTransform)BgTran.transform.parent).sizeDelta.x, 240f);
            mBtnRectTran.localPosition = new Vector3(mBtnRectTran.localPosition.x, -170f);
            arrowUp.SetActive(true);
            arrowDown.SetActive(false);
            mIsOpen = false;
        }
        else
        {
            ((RectTransform)base.transform).sizeDelta = new Vector2(((RectTransform)base.transform).sizeDelta.x, 510f);
            ((RectTransform)BgTran.transform.parent).sizeDelta = new Vector2(((RectTransform)BgTran.transform.parent).sizeDelta.x, 510f);
            mBtnRectTran.localPosition = new Vector3(mBtnRectTran.localPosition.x, -440f);
            arrowUp.SetActive(false);
            arrowDown.SetActive(true);
            mIsOpen = true;
        }
    }

    private void ShowGunTip(int gunID, int fragmentCount, Vector3 pos)
    {
        if (gunTips != null)
        {
            fragmentNum.text = fragmentCount.ToString();
            // A position on the right puts the tip on the left and the reverse: with mTipX 200 and
            // pos.x 50, the tip moves to -200.
            if (pos.x > 0f)
            {
                gunTips.transform.localPosition = new Vector3(-mTipX, gunTips.transform.localPosition.y, gunTips.transform.localPosition.z);
            }
            else
            {
                gunTips.transform.localPosition = new Vector3(mTipX, gunTips.transform.localPosition.y, gunTips.transform.localPosition.z);
            }
            gunTips.SetActive(true);
        }
    }
}
