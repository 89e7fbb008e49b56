/*
 * Runs a stage-entry popup for stage wrappers: weekly, recommended and custom stages.
 * showEnterView stores the wrapper and its loader, shows the play button's children and sets the
 * weapon icon and trial weapon amounts. It also writes the stored scores into the TimeFinal labels
 * under "StageContainer" and may set up an ad player. The play button records the level through
 * the static OnLevelEnter, which EnterView also calls. OnClickEnter then shows loading, equips the
 * best weapon and starts the loading tips. After 1 s it runs the loader and destroys the view.
 * CloseSelf kills the "EnterViewFly" tweens and clears the stored wrapper and loader.
 */
using quarolio;
using neo.core;
using neo.ui;
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
using neo.logic;
using DG.Tweening;
using System.Collections.Generic;

public partial class EnterViewPanel : MonoBehaviour
{
    [SerializeField]
    private Text StageNum;
    [SerializeField]
    private Button btnClose;
    [SerializeField]
    private Button btnPlay;
    [SerializeField]
    private GameObject loading;
    [SerializeField]
    private GameObject play;
    /// <summary>
    /// Taken from the wrapper's stageID; EquipBestWeapon uses it to count weapon tabs and to look
    /// up weapon names.
    /// </summary>
    public int mChallengeID;
    private StageWrapperData mWrapperData;

    /// <summary>
    /// Called once, 1 s after OnClickEnter, with the stored wrapper.
    /// </summary>
    private Action<StageWrapperData> mLoadWoker;
    [SerializeField]
    private Image lightCircul;
    [SerializeField]
    private Animation mainAni;
    [SerializeField]
    private Animation ani;
    [SerializeField]
    private Button btnAD;
    [HideInInspector]
    public int bulletCount;
    private int getAwardLevel;
    [SerializeField]
    private Image weaponType;
    [SerializeField]
    private Sprite sprayer;
    [SerializeField]
    private Sprite commonWeapon;
    /// <summary>
    /// Replaces commonWeapon for the rest of this instance whenever no weapon is found for the
    /// constraint.
    /// </summary>
    [SerializeField]
    private Sprite gatlin;
    private Global.WeaponType type;
    private Global.Enum_ConstraintType constraintType;
    private int allWaves;
    private GameObject NoEnoughCoin;
    [SerializeField]
    private Image horizontalStripe;
    [SerializeField]
    private Sprite horizontalStripeRed;
    [SerializeField]
    private RandomDrawManager randomManager;

    /// <summary>
    /// Set true by CheckTrialWeapon when the trial stage has a weapon; nothing here clears it.
    /// </summary>
    private bool isHasTrial;
    [SerializeField]
    private GameObject goUnlock;
    [SerializeField]
    private Image unlockTip;
    [SerializeField]
    private Sprite lvTip_Cn, lvTip_En;
    [SerializeField]
    private GameObject StageIcon;
    [SerializeField]
    private TargetInfo targetInfo;
    public AdWeaponView adWeapon;
    // A level entered is the one played, the base level the level map centres on, and the level the level tool edits.
    public static void OnLevelEnter(int level)
    {
        LevelSys.Instance().CurLevel = level;
        LevelTypeTools.SetBaseLevel(level);
        GameMenuInst.m_iChallengelID = level;
    }
    void Start()
    {
        // All three handlers rely on showEnterView having stored mWrapperData first.
        btnPlay.onClick.AddListener(OnEnterLevel);
        btnAD.onClick.AddListener(OnClickAd);
        btnClose.onClick.AddListener(CloseSelf);
    }
    //显示周常关卡
    public void showEnterView(StageWrapperData wrapperData, Action<StageWrapperData> worker)
    {
        // Turns every child of the play button back on; OnClickEnter turns them off.
        for (int i = 0; i < btnPlay.transform.childCount; i++)
        {
            btnPlay.transform.GetChild(i).gameObject.SetActive(true);
        }

        mWrapperData = wrapperData;
        mLoadWoker = worker;
        mChallengeID = wrapperData.stageID;
        StageNum.text = wrapperData.challengeData.level.ToString();

        GameDataService.Instance.CurrentPlayerData.SinglePlayerData.skillInfo._4ChallengeDataDestroy = true;
        // SetWeaponType reads mWrapperData, so the wrapper must be stored before this call.
        SetWeaponType(mChallengeID);

        // A weekly stage writes Score[i] into the first five children of "StageContainer". Only
        // active TimeFinal labels are written, and each child must have a TimeFinal child.
        if (mWrapperData is StageWeekDataDefine)
        {
            var container = GameObject.Find("StageContainer").transform;
            for (int i = 0; i < 5; ++i)
            {
                var finalScore = container.GetChild(i).Find("TimeFinal");
                if (finalScore.gameObject.activeSelf)
                {
                    finalScore.GetComponent<Text>().text = (mWrapperData as StageWeekDataDefine).Score[i].ToString();
                }
            }
        }

        // Each container child holds five slots, and the score index is i*5+j. Child 1, slot 2
        // therefore reads Scores[7].
        if (mWrapperData is NormalRecommendData)
        {
            var container = GameObject.Find("StageContainer").transform;
            for (int i = 0; i < container.childCount; ++i)
            {
                for (int j = 0; j < 5; ++j)
                {
                    var finalScore = container.GetChild(i).GetChild(j).Find("TimeFinal");
                    if (finalScore.gameObject.activeSelf)
                    {
                        finalScore.GetComponent<Text>().text = (mWrapperData as NormalRecommendData).Scores[i*5+j].ToString();
                    }
                }
            }
        }

        // Completes any tweens on the stripe Image so it starts from their end state.
        DOTween.Complete(horizontalStripe);
        if (wrapperData is StageCustomerDataDefine)
        {
            StageCustomerDataDefine stageData = wrapperData as StageCustomerDataDefine;
            bool isDefaultStage = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.IsDefaultChallenge(stageData.chapter);
            // A default stage shows the base level; any other stage shows its chapter padded to
            // three digits, so chapter 12 reads "012".
            StageNum.text = isDefaultStage ? LevelHelper.getBaseLevel().ToString() : stageData.chapter.ToString("D3");
        }

        var supportBoxData = FindObjectOfType<SkillChoiceView>().GetSupportChooseRecodeDate();
        // An ad player is built only when support-box data exists, the booster box state is 1 and
        // the level is above 1. Its id is level times ten plus the bag level, so level 4 with bag
        // level 3 gives 43.
        if (supportBoxData != null && NDevelopPlayerPrefs.GetBoosterBoxState() == 1 && Global._CurChallengeData.ChallengeLevel > 1)
        {
            GameDataService.Instance.CurrentPlayerData.SinglePlayerData.SinglePlayer4Ads = new PlayerDefineData.SingleAdPlayer(Global._CurChallengeData.ChallengeLevel * 10 + supportBoxData.currentBagLevel, 0);
            FindObjectOfType<MapScene4Ads>().MultiplePlayerDatas.SetSkillDatas(GameObject.FindObjectsOfType<SkillItemNode>());
            FindObjectOfType<MapScene4Ads>().OnClickBet();
            MapManager._gameCoin = 99999;
        }
    }
    private void CheckTrialWeapon(int challengeID)
    {
        // Builds normal-map data for the challenge. Trial handling runs only when trial info
        // exists and its WeaponID is nonzero.
        var mapData = MapData.Create((int)MAP_TYPE.NORMAL, challengeID);
        if (MapData.GetTrialStageInfo(mapData) != null)
        {
            var stageInfo = MapData.GetTrialStageInfo(mapData);
            if (stageInfo.WeaponID != 0)
            {
                isHasTrial = true;
                weaponType.transform.parent.gameObject.SetActive(true);
                // The trial's own stage id, not the challenge id, picks the amounts to change.
                CheckTrialWeapon_stage(stageInfo.TrialId);
            }
        }
    }
    private void CheckTrialWeapon_stage(int stageID)
    {
        var mapData = MapData.Create((int)MAP_TYPE.NORMAL, stageID);
        int randomNum = UnityEngine.Random.Range(0, MapData.GetTrialStageInfo(mapData).Weight[mapData.StageType - 1]);
        // Each entry must parse as an integer, since Int32.Parse throws on other text. The id
        // minus 50 indexes WeaponDefine.allList, so id 52 changes list 2.
        string[] constrain = MapData.GetTrialStageInfo(mapData).ConstrainF;
        foreach (var it in constrain)
        {
            var num = Int32.Parse(it);
            if (GameDataService.Instance.GetSkillData((int)num) != null)
            {
                // Amounts are multiplied in place, so each call compounds: an amount of 10 becomes
                // 40, then 160.
                foreach (var item in WeaponDefine.allList[num - 50])
                {
                    item.amount *= 4;
                }
            }
            else//没有这个武器，random * 1
            {
                // A weapon the player lacks keeps its amounts, because they are multiplied by 1.
                foreach (var item in WeaponDefine.allList[num - 50])
                {
                    item.amount *= 1;
                }
            }
        }

    }
    private void SetWeaponType(int challengeID)
    {
        FindObjectOfType<MapScene4Ads>().MultiplePlayerDatas.ResetSkillData();
        // Resets the skill data and places a bet on MapScene4Ads before the trial check.
        FindObjectOfType<MapScene4Ads>().OnClickBet();
        // The trial check uses the global challenge id, not the challengeID argument.
        CheckTrialWeapon(Global._CurChallengeData.challengeID);
        //显示Challenge加载武器
        if (mWrapperData is StageWeekDataDefine || mWrapperData is NormalRecommendData)
        {
        }
        else
        {
            Global.Enum_ConstraintType type = (Global.Enum_ConstraintType)Global._CurChallengeData.Challenge.mapChallengeConstraint.ConstraintType;
            this.constraintType = type;
            PayParam param = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1();
            // Looks up the weapon for the constraint with the current prop; when none is found,
            // the icon falls back to the gatlin sprite.
            var founddata = WeaponManager.Instance.GetWeaponDataFromConstrain(type, false, param);
            if (founddata == null)
            {
                commonWeapon = gatlin;
            }
            WeaponDefine data = founddata != null ? founddata.data : null;
            // In Unity an Image shows overrideSprite in place of sprite while it is set, so the
            // sprite assignments below don't change what is shown.
            weaponType.overrideSprite = commonWeapon;
            allWaves = WeaponManager.Instance.GetAllWaves(type);
            // The sprayer case moves the icon's parent and sets the icon's local position,
            // rotation and full scale; the other types only shrink to 0.4.
            if (type == ConstraintType.neo_bullet || type == ConstraintType.neo_baozi)
            {
                weaponType.sprite = sprayer;
                weaponType.transform.parent.localPosition = new Vector3(102f, -90, 0f);
                weaponType.transform.localPosition = new Vector3(-28, -66.1f, -33.8f);
                weaponType.transform.localRotation = Quaternion.Euler(new Vector3(0, 45f, 120f));
                weaponType.transform.localScale = Vector3.one;
            }
            else
            {
                weaponType.sprite = commonWeapon;
                weaponType.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            }
            if (data != null)
            {
                // Checks the weapon's essence on _standXJF and applies gun attributes only when
                // the weapon data has a non-empty attribute list.
                WeaponManager.Instance._standXJF.CheckWeaponEssenceAvailible(WeaponManager.Instance.GetWeaponSrc(data), data.level, data.name);
                WeaponData weaponData = data as WeaponData;
                if (weaponData != null && weaponData.attributes != null && weaponData.attributes.Length != 0)
                {
                    WeaponManager.Instance._standXJF.animCom.SetGunAttribute(weaponData);
                }
            }
        }
    }
    private void EnterAniPlay(int level)
    {
    }
    private void OnClickAd()
    {
        btnAD.transform.parent.gameObject.SetActive(false);

        PayParam param = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1();

        StartCoroutine(HandleAds(param.type));
    }
    public void TipOfNoEnoughCoin()
    {
        if (NoEnoughCoin == null)
        {
            NoEnoughCoin = Instantiate(Resources.Load("Gun/tip/NoEnough Coin"), transform) as GameObject;
        }
        TipScript tipScript = NoEnoughCoin.GetComponent<TipScript>();
        tipScript.hide(2);
    }

    private void OnPlayBoxOpenAni()
    {
        // The box tier is 1 for labels "1" and "2" and 2 otherwise, so a custom label "007" gives
        // tier 2.
        WeaponDefine data = WeaponManager.Instance.GetConstrainsFromBox(StageNum.text.Equals("1") || StageNum.text.Equals("2") ? 1 : 2, constraintType);
        if (data == null)
        {
            // The box is created for the global challenge level, then opened.
            GameDataService.Instance.CurrentPlayerData.SinglePlayerData.CreateBox(StageNum.text.Equals("1") || StageNum.text.Equals("2") ? 1 : 2, Global._CurChallengeData.ChallengeLevel);
            BoxGainResponse result = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.OpenBox();

            PayParam param = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1();
            int cost = param.AMOUNT;

            // A prop amount of 9999999 or more is not added to the game coin.
            if (cost < 9999999)
            {
                MapManager._gameCoin += cost;
            }

            mainAni.Play("Box_Open_Anim_01");
            // After 0.5 s a sound plays. After another 1 s the icon's parent jumps up 0.4 world
            // units, starts at scale 0.15 and grows to 1 over 0.4 s while rotating to -20 degrees.
            DOTween.Sequence().PrependInterval(0.5f).AppendCallback(() =>
            {
                AudioScript.Instance.PlayAomiSound(AudioScript.Xiqu[5]);
                var rtf = weaponType.transform.parent as RectTransform;
                DOTween.Sequence()
                    .PrependInterval(1f)
                    .AppendCallback(() =>
                    {
                        rtf.position = rtf.position + new Vector3(0, 0.4f, 0);
                        rtf.localScale = Vector3.one * 0.15f;
                        rtf
                        .DOScale(Vector3.one, 0.4f).SetId("EnterViewFly");
                        rtf.DOLocalRotate(new Vector3(0, 0, -20f), 0.4f).SetId("EnterViewFly");
                    }).SetId("EnterViewFly").Play();
            }).SetId("EnterViewFly").Play();
        }
        else
        {
            // The box gives the weapon it found, which the player lacked.
            Singleton<WeaponCenter>.Instance.UnlockWeapon(data.id);
            //强化块，金币
            bulletCount = (int)(WeaponManager.Instance.GetStageLevelCoinRewards(GameDataService.Instance.CurrentPlayerData.SinglePlayerData.SinglePlayerBook.StageLevel) * BattleConstFacade.getFloat(BattleConstFacade.key_challenge_reward));
            // Pays the truncated coin reward, then tells the coin display to refresh.
            DataMgr.Purse.AddCoin((int)bulletCount);
            MessageDispatcher.DispatchMsgToAA(MessageDispatcher.MSG_UPDATE_COIN);
            // Completes and kills the tweens on the icon's parent before the next sequence starts.
            DOTween.Kill(weaponType.transform.parent, true);

            DOTween.Sequence().PrependInterval(0.8f).AppendCallback(() =>
            {
                AudioScript.Instance.PlayAomiSound(AudioScript.boxopen);
                mainAni.Play("Box_Open_Anim_01");
                DOTween.Sequence().PrependInterval(0.5f).AppendCallback(() =>
                {
                    AudioScript.Instance.PlayAomiSound(AudioScript.Xiqu[5]);
                    var rtf = weaponType.transform.parent as RectTransform;
                    DOTween.Sequence()
                        .PrependInterval(1f)
                        .AppendCallback(() =>
                        {
                            rtf.position = rtf.position + new Vector3(0, 0.4f, 0);
                            rtf.localScale = Vector3.one * 0.15f;
                            rtf
                            .DOScale(Vector3.one, 0.4f).SetId("EnterViewFly");
                            rtf.DOLocalRotate(new Vector3(0, 0, -20f), 0.4f).SetId("EnterViewFly");
                        }).SetId("EnterViewFly").Play();
                }).SetId("EnterViewFly").Play();

                // The coin effect is parented to this view at (85, -268), scaled by 3 and
                // destroyed after 6 s.
                GameObject rewardsEffect = AssetCache.Instance.getInstantiatedGameObject("Prefabs/Effect/201903/bird_coin");
                rewardsEffect.transform.SetParent(transform);
                rewardsEffect.transform.localPosition = Vector3.zero + new Vector3(85f, -268f, 0);
                rewardsEffect.transform.localScale = Vector3.one * 3f;
                rewardsEffect.transform.localEulerAngles = new Vector3(-15, 0, 0);
                Destroy(rewardsEffect, 6f);
            });
        }
    }
    public void CloseSelf()
    {
        // Kills the tweens tagged "EnterViewFly", clears the wrapper and loader, then destroys the
        // view.
        DOTween.Kill("EnterViewFly");
        MapContainerManager.touchControl = false;
        mWrapperData = null;
        mLoadWoker = null;
        Destroy(gameObject);
    }

    // The play button: the stage's level is entered.
    private void OnEnterLevel()
    {
        OnLevelEnter(mWrapperData.challengeData.level);
        OnClickEnter();
    }

    public void OnClickEnter()
    {
        if (targetInfo)
        {
            quarolio.RewardData rewardData = targetInfo.GetComponent<TargetInfo>().rewardData;
            // A reward with id 3 is recomputed as level times reward factor times death count,
            // truncated; level 5, factor 1.5 and count 4 give 30.
            if (rewardData.reward_id == 3)//需要及时更新奖励
            {
                rewardData.reward_value = (int)(Global._CurChallengeData.ChallengeLevel * BattleConstFacade.getFloat(BattleConstFacade.key_challenge_reward) * BattleConstFacade.getInt(BattleConstFacade.key_challenge_death));
            }

            // Moves the target info three levels up the hierarchy to this view's parent position,
            // so it survives when this view is destroyed.
            targetInfo.transform.SetParent(transform.parent.parent.parent);
            targetInfo.transform.position = transform.parent.position;
        }

        play.SetActive(false);
        loading.SetActive(true);

        // Hides the play button's children; showEnterView turns them back on.
        for (int i = 0; i < btnPlay.transform.childCount; i++)
        {
            btnPlay.transform.GetChild(i).gameObject.SetActive(false);
        }

        // Equips the best weapon before the loader runs.
        EquipBestWeapon(mWrapperData);

        LoadingTips.Instance.showMySelfForStart();
        IEnumerator renderRoutine = LoadingTips.Instance.RenderingResources();
        StartCoroutine(renderRoutine);

        // The effect is parented to this view, which is destroyed after 1 s and takes the effect
        // with it.
        GameObject rewardsEffect = AssetCache.Instance.getInstantiatedGameObject("Prefabs/Effect/201903/buff_item_01");
        rewardsEffect.transform.SetParent(transform);
        rewardsEffect.transform.localPosition = StageIcon.transform.localPosition + new Vector3(435f, 285f, 0);
        Destroy(rewardsEffect, 3f);

        // After 1 s the loader runs with the stored wrapper, and the online collect call follows
        // when IS_ONLINE_COLLECT is set.
        ISchedule schedule = Schedule.RunOnce(() =>
        {
            mLoadWoker(mWrapperData);
            if (SceneFacade.IS_ONLINE_COLLECT)
            {
                SceneFacade.instance.isone();
            }
        }, 1f);
        CoroutineManager.MCRStart(schedule.OnScheduleUpdateForCoroutine());

        // The view is destroyed on its own 1 s timer; the loader's schedule runs through
        // CoroutineManager, not through this object.
        DOVirtual.DelayedCall(1f, () =>
        {
            Destroy(gameObject);
        });
    }

    private void EquipBestWeapon(StageWrapperData mWrapperData)
    {
        // Nothing is equipped while ShakeSystem reports shaking.
        if (!ShakeSystem.isShaking)
        {
            // For each weapon tab of the stage, the tab's weapon name is converted to a
            // CONSTRAINT_TYPE. Only constraints that are found are collected; with zero tabs the
            // list passed on is empty.
            int typeCount = MapData.GetWeaponTabCount(mChallengeID);
            List<WeaponDefine> l = new List<WeaponDefine>();
            for (int i = 0; i < typeCount; i++)
            {
                WeaponDefine constrains = WeaponManager.Instance.GetConstrains(SceneFacade.GetWeaponName(mChallengeID, i).ToEnum<CONSTRAINT_TYPE>());
                if (constrains != null)
                    l.Add(constrains);
            }
            WeaponManager.Instance.EquipBestWeapon(l);
        }
    }
}
