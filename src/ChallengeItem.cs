/*
 * Drives one challenge-stage cell. ConfigureCellData reloads the stage's saved progress and takes
 * the entry for the current game mode. It shows that mode's badge, then compares the stage's place
 * with the entry's unlock and star levels to choose weapon icons, a medal and possibly a delayed
 * unlock animation. Stages below the star level also get an hour-based check that can store a
 * doubled-damage time. A click hands fresh stage data to the itemworker callback set by the page,
 * and leaves for the main scene unless the cell sits inside a MapView.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using quarolio;

public partial class ChallengeItem : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler
{
    private Text text;

    [SerializeField]
    private Text text_Common;

    [SerializeField]
    private Text text_Time;

    [SerializeField]
    private Text text_time_open;

    [SerializeField]
    private Text text_Crown;

    public Button btn;

    private Image Bg;

    [SerializeField]
    private Image bg_Common;

    [SerializeField]
    private Image bg_Time;

    public Image Medal;

    public Transform startPos;

    [SerializeField]
    private Image OnClicklight;

    [SerializeField]
    private Sprite copper;

    [SerializeField]
    private Sprite silver;

    [SerializeField]
    private Sprite gold;

    private quarolio.ChallengeDataDefine challengeCfg;

    private StageWrapperData wrapperData;

    [SerializeField]
    private Sprite btn_Pass;

    [SerializeField]
    private Sprite btn_curr;

    [SerializeField]
    private Sprite btn_later;

    [SerializeField]
    private Sprite btn_Pass_time;

    [SerializeField]
    private Sprite btn_curr_time;

    [SerializeField]
    private Sprite btn_later_time;

    [SerializeField]
    private Sprite weapon_common;

    [SerializeField]
    private Sprite weapon_common_black;

    [SerializeField]
    private Sprite weapon_sprayer;

    [SerializeField]
    private Sprite weapon_sprayer_black;

    [SerializeField]
    private Sprite weapon_time;

    [SerializeField]
    private Sprite weapon_time_black;

    [SerializeField]
    private Sprite riflt_crown;

    [SerializeField]
    private Sprite shotGun_crown;

    [SerializeField]
    private Image levelInfoImg;

    [SerializeField]
    private Image levelInfoCrown;

    [SerializeField]
    private GameObject go_Common;

    [SerializeField]
    private GameObject go_Time;

    [SerializeField]
    private GameObject go_Crown;

    [SerializeField]
    private GameObject go_Gun;

    [SerializeField]
    private GameObject gun_normal;

    [SerializeField]
    private GameObject gun_gray;

    /// <summary>
    /// Set by the page to the Charpterid of the stage's current-mode entry; ConfigureCellData
    /// declares its own local id and does not use this field.
    /// </summary>
    [HideInInspector]
    public int id;

    /// <summary>
    /// Only OnClick reads this, through the private getter.
    /// </summary>
    [HideInInspector]
    public System.Action<StageWrapperData> itemworker { private get; set; }

    [SerializeField]
    private Animation ani;

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Uses the stage's progress entry for the current mode, loaded afresh from the saved profile.
    /// currencyAni is non-null only for the item the page picks for the unlock animation.
    /// </summary>
    public void ConfigureCellData(StageWrapperData wData, CurrencyAniCtrl currencyAni)
    {
        wrapperData = wData;
        // The passed list is replaced by a fresh load, and First throws if no entry has the
        // current mode.
        wData.challengeInfo = ChallengeManager.instance.LoadChallengeInfos(wData);
        var challengeInfo = wData.challengeInfo.First(info => info.Mode == (int)GameConfig.currentGameMode);
        // This local id is the stage's zero-based place in its list, not the id field the page
        // sets.
        var id = wData.stageInsertIndex;
        // Stage places are zero-based and the badge is one-based, so place 0 is shown as "1".
        var num = id + 1;
        challengeCfg = Singleton<ChallengeManager>.IntanceExist(manager => manager.GetChallengeLevelConfig(id));

        // DEFAULT and FINAL show the weapon panel, TIME_LIMIT and CROWN_HUNT show the numbered
        // badge, and SPECIAL shows neither.
        switch (GameConfig.currentGameMode)
        {
            case GameMode.DEFAULT:
            case GameMode.FINAL:
                go_Gun.SetActive(true);
                break;
            case GameMode.TIME_LIMIT:
                go_Time.SetActive(true);
                text_Time.text = num.ToString();
                break;
            case GameMode.SPECIAL:
                break;
            case GameMode.CROWN_HUNT:
                go_Crown.SetActive(true);
                text_Crown.text = num.ToString();
                break;
        }

        if (challengeCfg.key != null)
        {
            levelInfoImg.gameObject.SetActive(true);
        }

        // The stage at the unlock level gets its weapon icons and a bare background, and returns
        // early, so the medal and timestamp checks below never run for it.
        if (challengeInfo.Unlocklevel == id)
        {
            BeControllerFb.trace("------------------------------" + id);
            SetLevelType(challengeCfg, wData.maxLevel);
            bg_Common.gameObject.SetActive(false);
            // The animation needs the page's host, the saved lock flag for the mode and the
            // mode-indexed entry's IsUnLockNewMode; the flag is cleared before anything is
            // scheduled, so a later call for the same mode skips this branch. The coroutines run
            // on currencyAni, not on this cell.
            if (currencyAni != null && DataManager.Instance.userChallengeLock[(int)wData.mode] && wrapperData.challengeInfo[(int)wrapperData.mode].IsUnLockNewMode)
            {
                DataManager.Instance.userChallengeLock[(int)wData.mode] = false;
                // The three waits start together and fire in delay order: at 1.2 s sound, light
                // and info image; at 2 s the button is disabled, the lock clip plays with the
                // stage name and the time background replaces the common one; at 2.5 s the button
                // is enabled again.
                currencyAni.StartCoroutine(DelayCall(2f, delegate
                {
                    btn.interactable = false;
                    ani.Play("ChallengeItem_lock");
                    ani.GetComponentInChildren<Text>().text = challengeCfg.cnName;
                    bg_Common.sprite = bg_Time.sprite;
                    bg_Common.gameObject.SetActive(true);
                }));
                currencyAni.StartCoroutine(DelayCall(1.2f, delegate
                {
                    Singleton<AudioManager>.IntanceExist(manager => manager.PlayClipAtPoint(23));
                    currencyAni.ShowLight();
                    levelInfoImg.gameObject.SetActive(true);
                }));
                currencyAni.StartCoroutine(DelayCall(2.5f, delegate { btn.interactable = true; }));
            }
            else
            {
                btn.interactable = true;
            }

            return;
        }

        // At the star level the stage gets its weapon icon, shown unless maxLevel equals 10, and
        // no medal.
        if (challengeInfo.Starlevel == id)
        {
            SetLevelType(challengeCfg, wData.maxLevel);
            if (wData.maxLevel != 10)
            {
                gun_normal.SetActive(true);
            }
        }
        else if (challengeInfo.Starlevel > id)
        {
            SetLevelType(challengeCfg, wData.maxLevel);
            if (wData.maxLevel != 10)
            {
                gun_normal.SetActive(true);
            }

            if (challengeInfo.Unlocklevel > id)
            {
                Medal.sprite = copper;
            }

            if (challengeInfo.Silver > challengeInfo.Starlevel)
            {
                Medal.sprite = silver;
            }

            if (challengeInfo.Silver == 0 && challengeInfo.Goldlevel == challengeInfo.Starlevel)
            {
                Medal.sprite = gold;
            }

            // Hours since the Unix epoch by the local clock; Goldlevel and Silver are compared
            // with it as hour counts.
            double totalHours = System.DateTime.Now.Subtract(new System.DateTime(1970, 1, 1)).TotalHours;
            // Example: Goldlevel 100, Silver 90, now 180 hours; 172 and 162 are both at or below
            // 180, so doubledDamageTime becomes 172 and is saved before logging.
            if (challengeInfo.Goldlevel + 72 <= totalHours && challengeInfo.Silver + 72 <= totalHours)
            {
                DataManager.getInstance().adsInfo.doubledDamageTime = (float)challengeInfo.Goldlevel + 72f;
                DataManager.getInstance().adsInfo.Save();
                // The last logged value is Goldlevel minus now in seconds, for the numbers above
                // (100 - 180) × 3600 = -288000.
                BeControllerFb.LogDoubleDamageReward(
                    string.Concat(new object[]
                    {
                        "奖励领取 id ",
                        challengeCfg.ID,
                        " starLvl ",
                        challengeInfo.Starlevel,
                        " computeLvl ",
                        challengeInfo.Computelevel,
                        " silver ",
                        challengeInfo.Silver,
                        " gold ",
                        challengeInfo.Goldlevel,
                        " oldtime ",
                        challengeInfo.Goldlevel + 72,
                        " newtime ",
                        (int)totalHours,
                        " Sec oldtime - newtime",
                        (int)((challengeInfo.Goldlevel - totalHours) * 3600.0)
                    }), string.Empty, string.Empty, string.Empty);
            }
            else if (challengeInfo.Goldlevel + 96 <= totalHours && challengeInfo.Silver + 96 <= totalHours)
            {
                DataManager.getInstance().adsInfo.doubledDamageTime = (float)challengeInfo.Silver + 96f;
                DataManager.getInstance().adsInfo.Save();
                BeControllerFb.LogDoubleDamageReward(
                    string.Concat(new object[]
                    {
                        "奖励领取 id ",
                        challengeCfg.ID,
                        " starLvl ",
                        challengeInfo.Starlevel,
                        " computeLvl ",
                        challengeInfo.Computelevel,
                        " silver ",
                        challengeInfo.Silver,
                        " gold ",
                        challengeInfo.Goldlevel,
                        " oldtime ",
                        challengeInfo.Silver + 96,
                        " newtime ",
                        (int)totalHours,
                        " Sec oldtime - newtime",
                        (int)((challengeInfo.Silver - totalHours) * 3600.0)
                    }), string.Empty, string.Empty, string.Empty);
            }
        }
    }

    private void OnClick()
    {
        // The data is looked up by mode and config ID, so ConfigureCellData must have run first to
        // set wrapperData and challengeCfg.
        var wData = DataManager.Instance.GetStageData(wrapperData.mode, challengeCfg.ID);
        var itemworker = this.itemworker;
        if (itemworker != null)
        {
            itemworker(wData);
        }

        // A stage of the map opens its enter dialog over the map, which stays; the challenge list's pick goes on.
        if (GetComponentInParent<MapView>() != null)
        {
            return;
        }

        // Outside a map the scene change happens after the callback has run.
        var scene = Singleton<SceneController>.GetInstance();
        scene.OnEnterMainScene();
        scene.OnSceneSwitch(2);
    }

    public void OnLevelEnter()
    {
        // An empty StageWrapperData is given to IntanceExist as the fallback value; passing no
        // host means no unlock animation can start from here.
        var wData =
            Singleton<GameWrapperData>.IntanceExist(gwd =>
            {
                return gwd.GetStageInfo(challengeCfg.mode, challengeCfg.ID);
            }, new StageWrapperData());
        ConfigureCellData(wData, null);
    }

    private void SetLevelType(quarolio.ChallengeDataDefine challengeData, int maxLevel)
    {
        // gun_normal gets the coloured sprite unless maxLevel is 10, and gun_gray always gets the
        // black one. Example: useSpray true and maxLevel 5 give weapon_sprayer and
        // weapon_sprayer_black.
        var sprite = maxLevel != 10
            ? challengeData.useSpray ? weapon_sprayer : weapon_common
            : challengeData.useSpray ? weapon_sprayer_black : weapon_common_black;
        gun_normal.GetComponent<Image>().sprite = sprite;
        gun_gray.GetComponent<Image>().sprite = challengeData.useSpray ? weapon_sprayer_black : weapon_common_black;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The highlight shows only while the pointer is held on the cell.
        OnClicklight.gameObject.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        OnClicklight.gameObject.SetActive(false);
    }
}
