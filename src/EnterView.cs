/*
 * Runs a stage-entry popup for a single challenge. showEnterView stores the challenge and the
 * scene-loading callback, fills the stage label and sets the weapon icon from the challenge's
 * constraint type. For a custom stage that is not a default one, it shows the player's death count
 * and, after 0.5 s, animates a stripe onto the award panel. The buttons wired in Start lead to
 * play, ad or close. Play checks the level lock, records the level through
 * EnterViewPanel.OnLevelEnter and calls the stored callback after 0.1 s. OnPlayBoxOpenAni and
 * CloseSelf share the "EnterViewFly" tween id, so closing stops the box animations.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using quarolio;
using neo.ui;
using neo.logic;
using Spine;

public partial class EnterView : MonoBehaviour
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
    /// Set by showEnterView; OnEnterLevel reads its level, and OnPlayBoxOpenAni reads its
    /// ChallengeLevel when a box is created.
    /// </summary>
    private ChallengeDataDefine _challenge;
    /// <summary>
    /// Supplied by the caller of showEnterView and invoked once by OnEnterLevel; CloseSelf clears
    /// it.
    /// </summary>
    private Action<ChallengeDataDefine> _loadScene;
    [SerializeField]
    private Image lightCircul;
    [SerializeField]
    private Text awardCount;
    [SerializeField]
    private Animation mainAni;
    [SerializeField]
    private Animation ani;
    [SerializeField]
    private Button btnAD;
    /// <summary>
    /// Holds the coins paid when the box yields a weapon, after truncation to int.
    /// </summary>
    [HideInInspector]
    public int bulletCount;
    private int getAwardLevel;
    [SerializeField]
    private Image weaponType;
    [SerializeField]
    private Sprite sprayer;
    [SerializeField]
    private Sprite commonWeapon;
    [SerializeField]
    private GameObject award_bullet, award_range, award_time;
    /// <summary>
    /// Set by SetAwardType from the bag's latest best weapon.
    /// </summary>
    private Global.WeaponType type;
    /// <summary>
    /// Stored by SetWeaponType so that OnPlayBoxOpenAni can ask WeaponManager for a weapon of the
    /// same constraint.
    /// </summary>
    private Global.Enum_ConstraintType constraintType;
    private int allWaves;
    /// <summary>
    /// Created on the first call to TipOfNoEnoughCoin and reused after that.
    /// </summary>
    private GameObject NoEnoughCoin;
    [SerializeField]
    private Image horizontalStripe;
    /// <summary>
    /// Replaces the stripe's sprite once its colour tween ends, and the tint is reset to white at
    /// the same moment.
    /// </summary>
    [SerializeField]
    private Sprite horizontalStripeRed;

    /// <summary>
    /// The listeners are added once for each instance; each handler relies on showEnterView having
    /// stored _challenge first.
    /// </summary>
    private void Start()
    {
        btnPlay.onClick.AddListener(OnEnterLevel);
        btnAD.onClick.AddListener(OnClickAd);
        btnClose.onClick.AddListener(CloseSelf);
    }

    public void showEnterView(ChallengeDataDefine challenge, Action<ChallengeDataDefine> loadScene)
    {
        StageNum.text = challenge.level.ToString();

        _challenge = challenge;
        _loadScene = loadScene;

        // SetWeaponType has to run before the box logic, because it stores constraintType and
        // resets the skill data on MapScene4Ads.
        SetWeaponType(challenge);

        // Passes 1 when the label reads "1" or "2", otherwise 2. At this point the label always
        // holds the stage's level, because the custom-stage override comes later.
        EnterAniPlay(StageNum.text.Equals("1") || StageNum.text.Equals("2") ? 1 : 2);

        // Completes any tweens whose target is the stripe Image, so a reopened view starts from
        // their end state.
        DOTween.Complete(horizontalStripe);
        if (challenge is StageCustomerDataDefine)
        {
            StageCustomerDataDefine stageData = challenge as StageCustomerDataDefine;
            // A default stage shows the base level; any other stage shows its chapter padded to
            // three digits, so chapter 7 reads "007".
            bool isDefaultStage = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.IsDefaultChallenge(stageData.chapter);
            StageNum.text = isDefaultStage ? LevelHelper.getBaseLevel().ToString() : stageData.chapter.ToString("D3");
            if (!isDefaultStage)
            {
                // The award panel's own CanvasGroup gets alpha 0 and its second and third children
                // get alpha 1. The third child is hidden again when the colour tween finishes.
                // Both children need a CanvasGroup, because GetComponent is used here, not
                // GetOrAdd.
                awardCount.transform.parent.GetOrAddComponent<CanvasGroup>().alpha = 0;
                awardCount.transform.parent.GetChild(1).GetComponent<CanvasGroup>().alpha = 1;
                awardCount.transform.parent.GetChild(2).GetComponent<CanvasGroup>().alpha = 1;
                awardCount.text = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetSinglePlayerDeaths().ToString();
                // The floats are compared exactly. The stripe animates only while its anchored y
                // is 56, and once it has moved to another height a later call skips the animation.
                if (horizontalStripe.transform.parent.GetOrAddComponent<RectTransform>().anchoredPosition.y == 56)
                {
                    Action playStripeAnimation = () =>
                    {
                        // Scales up to 1.35 over 0.3 s, then settles to 1.2 over 0.25 s.
                        var positionMagnifiing = horizontalStripe.transform.parent.DOScale(new Vector3(1.35f, 1.35f, 1), 0.3f).OnComplete(() =>
                        {
                            horizontalStripe.transform.parent.DOScale(new Vector3(1.2f, 1.2f, 1), 0.25f);
                        });
                        // The target y is read when the delayed action runs, not when it is
                        // scheduled.
                        float positionY = awardCount.transform.parent.GetComponent<RectTransform>().anchoredPosition.y;
                        var positionChange = horizontalStripe.transform.parent.DOLocalMoveY(positionY, 0.55f).OnComplete(() =>
                        {
                            horizontalStripe.transform.parent.DOShakeScale(0.5f, new Vector3(0.2f, 0.2f, 0));
                        });
                        // Tweens the tint toward a dark red over 0.5 s; the red sprite then takes
                        // over with a white tint.
                        var colorToRed = DOTween.To(() => horizontalStripe.color, (color) => horizontalStripe.color = color, new Color(0.7882f, 0.0275f, 0.1137f), 0.5f).OnComplete(() =>
                        {
                            horizontalStripe.sprite = horizontalStripeRed;
                            horizontalStripe.color = Color.white;
                            awardCount.color = Color.white;
                            awardCount.transform.parent.GetChild(2).GetComponent<CanvasGroup>().alpha = 0;
                        });
                        // Each tween is paused and then played right away, so the three run side
                        // by side from this call.
                        positionMagnifiing.Pause();
                        positionChange.Pause();
                        colorToRed.Pause();
                        positionMagnifiing.Play();
                        positionChange.Play();
                        colorToRed.Play();
                    };
                    DOVirtual.DelayedCall(0.5f, () => playStripeAnimation());
                }
            }

        }
        // This branch reads Global._CurChallengeData, not the challenge passed in. The ad player
        // id is level times ten plus the award skill, so level 3 with skill 2 gives 32. The game
        // coin is then set to 99999.
        if (Global._CurChallengeData.awardSkill > 0 && Global._CurChallengeData.ChallengeLevel > 1)
        {
            GameDataService.Instance.CurrentPlayerData.SinglePlayerData.SinglePlayer4Ads = new PlayerDefineData.SingleAdPlayer(Global._CurChallengeData.ChallengeLevel * 10 + Global._CurChallengeData.awardSkill, 0);
            // A MapScene4Ads object must exist in the scene; it is looked up twice.
            FindObjectOfType<MapScene4Ads>().MultiplePlayerDatas.SetSkillDatas(GameObject.FindObjectsOfType<SkillItemNode>());
            FindObjectOfType<MapScene4Ads>().OnClickBet();
            MapManager._gameCoin = 99999;
        }

    }

    private void SetWeaponType(ChallengeDataDefine challenge)
    {
        FindObjectOfType<MapScene4Ads>().MultiplePlayerDatas.ResetSkillData();
        //显示Challenge加载武器
        Global.Enum_ConstraintType type = (Global.Enum_ConstraintType)challenge.GetMapChallengeConstraint().ConstraintType;
        this.constraintType = type;
        Vector3 pos = new Vector3(102f, -90, 0f);
        Vector3 rot = new Vector3(0, 45f, 122f);
        Vector3 size = new Vector3(0.4f, 0.4f, 0.4f);
        // allWaves is computed from the constraint type before the icon is chosen.
        allWaves = WeaponManager.Instance.GetAllWaves(type);
        // The sprayer sprite is used for neo_bullet and neo_baozi; other types get the common
        // weapon sprite and are repositioned.
        if (type == ConstraintType.neo_bullet || type == ConstraintType.neo_baozi)
        {
            weaponType.sprite = sprayer;
            pos = new Vector3(-28, -66.1f, -33.8f);
            size = Vector3.one;

        }
        else
        {
            // Assigning parent keeps the world position, and each call lifts the icon one level
            // further up the hierarchy.
            weaponType.transform.parent = weaponType.transform.parent.parent;
            weaponType.sprite = commonWeapon;
            // The first child of the new parent gets the same sprite as the icon.
            weaponType.transform.parent.GetChild(0).GetComponent<Image>().sprite = commonWeapon;
            // The rotation is set in world space, and the position and scale are set relative to
            // the new parent.
            weaponType.transform.rotation = Quaternion.Euler(rot);
            weaponType.transform.localPosition = pos;
            weaponType.transform.localScale = size;
        }
    }

    // Plays the box's look animation for its level (1 or 2).
    private void EnterAniPlay(int level)
    {
        // The clip name ends with "0" plus the level, so level 1 plays "Box_Look_Anim_01".
        ani.Play("Box_Look_Anim_0" + level);
    }
    private void OnClickAd()
    {
        // Hides the ad button's parent before the ad flow starts.
        btnAD.transform.parent.gameObject.SetActive(false);

        PayParam param = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1();

        // The coroutine runs on this view, so destroying the view stops it.
        StartCoroutine(HandleAds(param.type));
    }

    private void TipOfNoEnoughCoin()
    {
        if (NoEnoughCoin == null)
        {
            // The loaded asset is cast with as, so an asset that is not a GameObject leaves
            // NoEnoughCoin null.
            NoEnoughCoin = Instantiate(Resources.Load("Gun/tip/NoEnough Coin"), transform) as GameObject;
        }
        TipScript tipScript = NoEnoughCoin.GetComponent<TipScript>();
        tipScript.hide(2);
    }
    private void SetAwardType()
    {
        // Only neo_bullet, neo_range and neo_time have an award object here.
        type = (Global.WeaponType)BagManager.GetLatestAndBestWeapon();
        GameObject award_init = null;
        if (type == Global.WeaponType.neo_bullet)
        {
            award_init = award_bullet;
        }
        if (type == Global.WeaponType.neo_range)
        {
            award_init = award_range;
        }
        if (type == Global.WeaponType.neo_time)
        {
            award_init = award_time;
        }

        award_init.transform.parent.gameObject.SetActive(true);
    }
    private void OnPlayBoxOpenAni()
    {
        // The box tier is 1 when the label reads "1" or "2" and 2 otherwise. A custom stage
        // labelled "007" therefore gets tier 2.
        WeaponDefine data = WeaponManager.Instance.GetConstrainsFromBox(StageNum.text.Equals("1") || StageNum.text.Equals("2") ? 1 : 2, constraintType);
        if (data == null)
        {
            // With no weapon found, a box of that tier is created for the challenge level and
            // opened.
            GameDataService.Instance.CurrentPlayerData.SinglePlayerData.CreateBox(StageNum.text.Equals("1") || StageNum.text.Equals("2") ? 1 : 2, _challenge.ChallengeLevel);
            BoxGainResponse result = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.OpenBox();

            PayParam param = GameDataService.Instance.CurrentPlayerData.SinglePlayerData.GetProp1();
            int cost = param.AMOUNT;

            // A prop amount of 9999999 or more is not added; an amount of 500 raises the game coin
            // by 500.
            if (cost < 9999999)
            {
                MapManager._gameCoin += cost;
            }

            mainAni.Play("Box_Open_Anim_01");
            // After 0.5 s a sound plays. After another 1 s the icon's parent jumps up 0.4 world
            // units, shrinks to 0.15, and over 0.4 s grows back to 1 while rotating to -20
            // degrees.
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

            // bulletCount is the reward coins times the challenge factor, truncated, so 120 * 1.5
            // gives 180, paid here once.
            DataMgr.Purse.AddCoin((int)bulletCount);
            // Tells the coin display to refresh after the purse has changed.
            MessageDispatcher.DispatchMsgToAA(MessageDispatcher.MSG_UPDATE_COIN);

            // Completes and then kills the tweens on the icon's parent, so it starts the new
            // sequence from the end state.
            DOTween.Kill(weaponType.transform.parent, true);

            // The look clip plays first; the box sound and the open clip follow 0.8 s later.
            ani.Play("Box_Look_Anim_02");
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
            }).SetId("EnterViewFly");
        }
    }
    public void CloseSelf()
    {
        // Kills every tween tagged "EnterViewFly" before the view is destroyed, so their callbacks
        // stop touching its transforms.
        DOTween.Kill("EnterViewFly");
        MapContainerManager.touchControl = false;
        _loadScene = null;
        Destroy(gameObject);
    }

    private void OnEnterLevel()
    {
        // A stage past the next one to play (after the highest passed) stays locked.
        if (_challenge.level > VELVEREN.Data.PlayerProxy.Instance.maxlevel + 1)
        {
            return;
        }
        // The stage entered is the level its battle plays.
        EnterViewPanel.OnLevelEnter(_challenge.level);
        // Swaps the play widget for the loading one while the scene loads.
        play.SetActive(false);
        loading.SetActive(true);

        // The callback runs once after 0.1 s, and CoroutineManager drives the schedule instead of
        // this view.
        ISchedule schedule = Schedule.RunOnce(() => _loadScene(_challenge), 0.1F);
        CoroutineManager.MCRStart(schedule.OnScheduleUpdateForCoroutine());
    }
}
