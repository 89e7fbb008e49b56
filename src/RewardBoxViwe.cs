/*
 * Runs a reward-box screen. Start loads the equipment and weapon tables, wires three buttons,
 * decides by level which of them to hide, builds eleven tappable items and rolls the rewards into
 * rewardCount. A tap queues the item on Box's RewardBox and animates it. For non-weapon kinds the
 * animation ends in PlayOpenBoxAnim or PlayFlyAnim, which pay by kind and, on a 5th or 10th level
 * reward, later call GetReward. The ad path runs OnClickAd, OnPurchaseSuccess, PlayRewardAd and
 * then OnNextLevel, which stores the refresh date, removes the window and queues the next-level
 * pop-ups. Taps and callbacks read rewardCount, PositDic and ItemList, so Start must run first.
 */
using Com.Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using Thor.Data;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

/// <summary>
/// Scene wiring it relies on: Container needs children Content1 (at least two items), ContentCustom
/// (six), Content2 (three), Lstar, Rstar, Rstar1 and TotalStar. Box needs a RewardBox component and
/// children named End and Box. Fx_Box needs the effect children that are looked up by name below.
/// </summary>
public class RewardBoxViwe : MonoBehaviour {
    /// <summary>
    /// One-shot hook. It runs at the end of OnNextLevel's queued work and is then set to null, so a
    /// listener must be added again for each box. Because it is static it outlives this component,
    /// which is destroyed with its window.
    /// </summary>
    public static Action OnNextLevelAction;
    //Boxed
    [SerializeField] private GameObject Container;
    [SerializeField] private GameObject Box;
    /// <summary>
    /// Parent of curWeapon in PlayFlyAnim. GetWeaponReward searches its children named
    /// codFx_box_weapon_*, and PlayRewardAd hides the red ones.
    /// </summary>
    [SerializeField] private GameObject Box_Open; //每个宝箱打开的GameObject
    [SerializeField] private GameObject Box_Close;
    /// <summary>
    /// Its own object name is the sprite key that PlayOpenBoxAnim loads into its Image. Each paid
    /// kind hides it, and PlaySettleFx parents its effect clone under it.
    /// </summary>
    [SerializeField] private GameObject Box_OpenImg;
    [SerializeField] private Text Box_OpenTxt;//宝箱开出的物体上的数量
    /// <summary>
    /// Played and shown by PlayOpenBoxAnim; PlayFlyAnim first moves it onto Box's End child.
    /// </summary>
    [SerializeField] private Animation Anim;

    //insp
    [SerializeField] private GameObject Fx_Box;
    /// <summary>
    /// BtnAd starts the reward ad, BtnNext calls OnNextLevel, and BtnLoading only hides itself.
    /// InitBtnEnabled hides Loading and Next outside 5th and 10th level rewards.
    /// </summary>
    [SerializeField] private Button BtnAd;
    [SerializeField] private Button BtnLoading;
    [SerializeField] private Button BtnNext;
    /// <summary>
    /// OnClickAd sets this to a coroutine whose callback clears it again. PlayRewardAd moves on to
    /// OnNextLevel only while it is still set.
    /// </summary>
    private Coroutine AdCor;
    /// <summary>
    /// The tip shown by TipOfNoEnoughCoin, either found under the parent or created there.
    /// GetReward hides it.
    /// </summary>
    private GameObject NoEnoughCoin;
    private List<RewardItemData> Datas;
    private List<GameObject> ItemList;
    /// <summary>
    /// Its entries are destroyed, and the list cleared, by GetWeaponReward, OnClose and OnDestroy.
    /// </summary>
    private List<GameObject> FxAnims;
    /// <summary>
    /// Holds the latest scale tween started by HandleRewardData. OnDestroy cancels it so that its
    /// completion does not run after this view is gone.
    /// </summary>
    private LTDescr Animltd;
    /// <summary>
    /// Read once from StageModel in InitBtnEnabled. It picks the box effect in PlayOpenBoxAnim and
    /// decides whether PlayFlyAnim schedules GetReward.
    /// </summary>
    private bool IsLevel5or10;
    private int Level5or10RewardId;

    //Data
    private List<quarolio.MateEquipmentDefine> mEquipmentList;
    private List<quarolio.WeaponDefine> mWeaponList;
    private List<int> MaxRewardWeapon;
    private List<float> DollarNum;
    private List<float> DollarWei;
    /// <summary>
    /// Built in InitData from DollarNum and DollarWei. rewardCount[2] and rewardCount[5] each come
    /// from a separate GetData draw, so the two cash slots can differ.
    /// </summary>
    private WeightNum DollarWeightNum;

    /// <summary>
    /// 固定宝箱组件
    /// </summary>
    [HideInInspector] public GameObject curWeapon;
    /// <summary>
    /// Maps a weapon id to {x, y, z rotation} for placing curWeapon. InitData adds only the offered
    /// weapon, and every lookup uses rewardCount[3]; any other id would throw KeyNotFoundException.
    /// </summary>
    private Dictionary<int, List<int>> PositDic;
    /// <summary>
    /// Only index 3 is read, as curWeapon's x and y scale in PlayFlyAnim.
    /// </summary>
    private List<float> ScaleDic;

    /// <summary>
    /// Filled by GetReward with the run of consecutive ids in mWeaponList, counting down from the
    /// offered weapon.
    /// </summary>
    private List<int> rewardRange;
    /// <summary>
    /// Six slots, filled once by InitData and read by index in PlayFlyAnim, GetReward,
    /// GetWeaponReward and the ad callbacks.
    /// </summary>
    private List<int> rewardCount;

    /// <summary>
    /// The tables load before InitRewardItem because its InitData searches mWeaponList.
    /// InitBtnEnabled runs first so that IsLevel5or10 is set before any tap can happen.
    /// </summary>
    private void Start() {

        mEquipmentList = Data.allMateEquipmentDefine();
        mWeaponList = Data.allWeaponDefine();
        BtnAd.onClick.AddListener(OnClickAd);
        BtnNext.onClick.AddListener(OnNextLevel);
        // The loading button doubles as a close: tapping it only hides it.
        BtnLoading.onClick.AddListener(OnPurchaseClose);
        InitBtnEnabled();
        InitRewardItem();
    }

    /// <summary>
    /// On a 5th or 10th level reward, the stored coin flag is set to true and the buttons stay as
    /// placed in the scene. Otherwise Loading and Next are hidden, and BtnAd shows only while the
    /// stored flag is false. A flag set to true by an earlier 5th or 10th level box therefore keeps
    /// the ad hidden here.
    /// </summary>
    void InitBtnEnabled() {
        //是否达到5,10
        IsLevel5or10 = StageModel.I.isReward5or10();
        if (IsLevel5or10) {
            Data.SetRewardBoxCoinCanPick(true);
        } else {
            BtnLoading.gameObject.SetActive(false);
            BtnNext.gameObject.SetActive(false);
            if (Data.GetRewardBoxCoinCanPick()) {
                BtnAd.gameObject.SetActive(false);
            } else {
                BtnAd.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// ItemList and Datas share one flat index: 0-1 top items, 2-7 custom items, 8-10 bottom items.
    /// Datas holds empty entries for 2-7, so code reading Datas by index must avoid that range.
    /// </summary>
    void InitRewardItem() {
        AudioManager.instance.PlaySound(SoundConst.UI_pop);

        // The view switches itself on here, before the items are filled.
        this.gameObject.SetActive(true);

        Datas = new List<RewardItemData>();
        ItemList = new List<GameObject>();
        FxAnims = new List<GameObject>();

        //top2 item 及 父节点
        var content1 = Container.transform.Find("Content1");
        // Items 0 and 1 use their flat index as the RewardItemType, so the enum's first two values
        // must be the top items' kinds. The loop variable is copied into index because a for
        // variable is shared across iterations; without the copy, every listener would read 2.
        for (var i = 0; i < 2; i++) {
            var index = i;
            var bm = new RewardItemData();
            bm.index = index;
            var go = content1.GetChild(index).gameObject;

            go.GetOrAddComponent<Button>().onClick.AddListener(() => HandleRewardData((RewardItemType)index, index));

            go.SetActive(true);
            bm.GameObject = go;

            ItemList.Add(go);
            Datas.Add(bm);
        }

        //中间6个自定义item 及 父节点
        var contentCustom = Container.transform.Find("ContentCustom");
        // Items 2-7 all report CustomItem. index is declared inside the loop, so each listener
        // keeps its own value; for example, the fourth child passes 5.
        for (var i = 0; i < 6; i++) {
            var index = 2 + i;
            var go = contentCustom.GetChild(i).gameObject;

            go.SetActive(true);
            go.GetOrAddComponent<Button>().onClick.AddListener(() => HandleRewardData(RewardItemType.CustomItem, index));

            ItemList.Add(go);
            // Empty placeholder keeps Datas the same length and order as ItemList.
            Datas.Add(default);
        }

        //底部3个item 及 父节点
        var content2 = Container.transform.Find("Content2");
        // Items 8-10 pass kinds 2, 3 and 4 with flat indexes 8, 9 and 10; for example, the first
        // child sends kind 2 and index 8.
        for (var i = 0; i < 3; i++) {
            var index = 8 + i;
            var itemType = (RewardItemType)(2 + i);

            var bm = new RewardItemData();
            bm.index = index;

            var go = content2.GetChild(i).gameObject;

            go.SetActive(true);
            go.GetOrAddComponent<Button>().onClick.AddListener(() => HandleRewardData(itemType, index));

            bm.GameObject = go;

            ItemList.Add(go);
            Datas.Add(bm);
        }

        // Runs after the lists exist and before any tap can read rewardCount.
        InitData();
    }

    /// <summary>
    /// Rolls the box's rewards: coins as the level rewards them, a box, the cash drawn by weight
    /// (twice), and the weapon on offer (the first not had yet) with where its model sits.
    /// </summary>
    private void InitData() {
        // Values and weights pair by position, from 10 with 0.001 through 1 with 0.9, and the
        // weights add up to 1.0.
        DollarNum = new List<float> { 10f, 5f, 3f, 2f, 1f };
        DollarWei = new List<float> { 0.001f, 0.009f, 0.03f, 0.06f, 0.9f };
        DollarWeightNum = new WeightNum(DollarNum, DollarWei);

        // The level row for the player's level sets the coin reward. A missing row passes
        // string.Empty to CreateReward instead of reading through null.
        var level = quarolio.DBManager.Instance.Tables.GetLevelByID(StageModel.I.GetPlayerLevel());
        var coins = new RewardedItem();
        coins.CreateReward(level != null ? level.rewardedItems : string.Empty);
        // Offers the first weapon whose heap entry is not owned. When every weapon is owned it
        // falls back to mWeaponList[0], which throws if the table is empty.
        var weapon = mWeaponList.Find(w => !WeaponModel.I.FetchWeaponFromHeap(w.Id).HasWeapon()) ?? mWeaponList[0];

        MaxRewardWeapon = new List<int> { weapon.Id };
        // Example: a level paying 50 coins with weapon 12 on offer gives {50, 1, d1, 12, 0, d2},
        // where d1 and d2 are the two weighted draws truncated to int.
        rewardCount = new List<int> { coins.num, 1, (int)DollarWeightNum.GetData(), weapon.Id, 0, (int)DollarWeightNum.GetData() };
        // Places the offered weapon at the local origin with no rotation; ScaleDic keeps it at
        // scale 1.
        PositDic = new Dictionary<int, List<int>> { { weapon.Id, new List<int> { 0, 0, 0 } } };
        ScaleDic = new List<float> { 1f, 1f, 1f, 1f };
    }

    /// <summary>
    /// Every tap first queues a RewardBoxItem with the flat index and kind on Box's RewardBox.
    /// Weapon items then get a grow-and-shrink tween. The other kinds play the box curve, and the
    /// value at the curve's end picks PlayOpenBoxAnim or PlayFlyAnim.
    /// </summary>
    private void HandleRewardData(RewardItemType rewardItemType, int index) {
        Debug.Log("dddddddd " + rewardItemType.ToString() + "  " + index);
        var rewardBoxItem = new RewardBoxItem();
        rewardBoxItem.itemIndex = index;
        rewardBoxItem.rewardItemType = rewardItemType;
        Box.GetComponent<RewardBox>().AppendItem(rewardBoxItem);

        Debug.Log("curLvalue " + ItemList[index].transform.localScale.x);

        if (rewardItemType == RewardItemType.Weapon) {
            var currRect = ItemList[index].GetComponent<RectTransform>();
            var currBoxRect = Box.GetComponent<RectTransform>();
            var moveV = currRect.transform.position - currBoxRect.transform.position;
            // moveTo sits 70% of the way from the box to the tapped item. For example, a box at
            // (0, 0) and an item at (100, 50) give (70, 35); z becomes 0.
            var moveTo = new Vector3(currBoxRect.position.x + moveV.x * 0.7f, currBoxRect.position.y + moveV.y * 0.7f);

            LoadingUIMgr.I.Rect.alpha = 0;
            LoadingUIMgr.I.Rect.transform.position = moveTo;

            // Doubles the item over 1.5 s, then halves it over 2.5 s. The second tween reads the
            // scale after the first has finished, so a scale of 1 goes to 2 and back to 1.
            LeanTween.scale(ItemList[index], new Vector3(ItemList[index].transform.localScale.x * 2, ItemList[index].transform.localScale.y * 2, 1), 1.5f).setEaseOutExpo().setOnComplete(() => {
                LeanTween.scale(ItemList[index], new Vector3(ItemList[index].transform.localScale.x / 2, ItemList[index].transform.localScale.y / 2, 1), 2.5f).setEaseOutExpo();
            });
        } else {
            // The items' kinds follow the box's rewards: coins, box, cash, weapon, then the custom wei.
            var type = (RewardBoxType)((int)RewardBoxType.Coin + (int)rewardItemType);
            // Times in seconds. With them, st = 1/3, mt = 0.5 and, below, st2 = 1.3 / 1.5 ≈ 0.867,
            // all used as positions on the curve's 0-1 span.
            var maxScale = 1.3f;
            var tend = 3.5f;//运行时间
            var tstart = 1;//宝箱打开的时候
            var tmid = 1.5f;//轻微放大
            var tendtime = 3f;//最终停留在宝箱上的时间

            var st = tstart / tendtime;
            var mt = tmid / tendtime;

            AnimationCurve curve = new AnimationCurve();
            var start = new Keyframe(0, 0);
            // The start slope of 1.3 / 1 climbs toward maxScale by the first key.
            start.outTangent = maxScale / tstart;
            var start1 = new Keyframe(st, maxScale);

            var st2 = (tstart + 0.3f) / tmid;
            var start2 = new Keyframe(st2, maxScale);

            var mid = new Keyframe(mt, maxScale);
            var mid1 = new Keyframe(mt, Box.transform.localScale.x);
            var end = new Keyframe(1, Box.transform.localScale.x);

            // AnimationCurve keeps its keys sorted by time, so start2 at about 0.867 lies after
            // mid at 0.5, whatever order AddKey is called in.
            curve.AddKey(start);
            curve.AddKey(start1);//开始点

            curve.AddKey(start2);

            curve.AddKey(mid);
            curve.AddKey(mid1);//中间点
            curve.AddKey(end);//结束点

            // LeanTween applies the curve as a fraction of the 0.7 to 0.12 range, so the scale is
            // 0.7 - 0.58 * curve(t) over 3.5 s. That gives 0.7 at the start, -0.054 on the 1.3
            // plateau, and 0.7 - 0.58 * s at the end, where s is Box's x scale.
            Animltd = LeanTween.value(LoadingUIMgr.I.gameObject, t => ItemList[index].transform.localScale = Vector3.one * t, 0.7f, 0.12f, tend)
                .setEase(curve).setOnComplete(() => {
                    Debug.Log("animmm " + ItemList[index].transform.localScale.x);
                    // With Box at scale 1 the tween ends at 0.12, so the item flies without the
                    // open animation. With Box at 0.5 it ends at 0.41, which is above 0.2, so the
                    // box opens. Cash always opens.
                    if (ItemList[index].transform.localScale.x > 0.2 || type == RewardBoxType.Cash) {
                        PlayOpenBoxAnim(type);
                    } else {
                        PlayFlyAnim(type);
                    }
                });

            AudioManager.instance.PlaySound(SoundConst.UI_box_Close);
        }
    }

    /// <summary>
    /// Sums, for each id in the run of consecutive ids ending at weaponId, how far its count of
    /// equipment rows is from the next multiple of five. It may first drop weaponId from
    /// mWeaponList, and that change stays for later index and run lookups.
    /// </summary>
    private int GetRemainCount(int weaponId) {
        var idList = new List<int>();
        var countList = new Dictionary<int, int>();
        // The stored collection value goes through the same block arithmetic as weaponId; a value
        // of 0 skips the removal check.
        var data = DataManager.GetData<int>(DataManager.KeyCollectionWeapon);

        // 检查弱
        if (data != 0) {
            // Ids fall into blocks of five numbered from 1. q and w are the block, and q1 and q2
            // the position (1-5) inside it. For example, 10 gives block 1, position 5, and 13
            // gives block 2, position 3.
            var q = weaponId / 5;
            var w = data / 5;
            var q1 = weaponId % 5;
            var q2 = data % 5;
            if (q1 == 0) {
                q1 = 5;
                q -= 1;
            }
            if (q2 == 0) {
                q2 = 5;
                w -= 1;
            }
            // For positive ids, every case removes weaponId exactly when the positions differ.
            // Removal therefore needs a different block and a different position: weaponId 7
            // (block 1, position 2) with a stored 13 (block 2, position 3) is removed.
            if (w != q) {
                switch (q1) {
                    case 5:
                        if (q2.IsEither(4, 3, 2, 1)) RemoveWeaponById(mWeaponList, weaponId);
                        break;
                    case 4:
                        if (q2.IsEither(5, 3, 2, 1)) RemoveWeaponById(mWeaponList, weaponId);
                        break;
                    case 3:
                        if (q2.IsEither(5, 4, 2, 1)) RemoveWeaponById(mWeaponList, weaponId);
                        break;
                    case 2:
                        if (q2.IsEither(5, 4, 3, 1)) RemoveWeaponById(mWeaponList, weaponId);
                        break;
                    case 1:
                        if (q2.IsEither(5, 4, 3, 2)) RemoveWeaponById(mWeaponList, weaponId);
                        break;
                    default:
                        RemoveWeaponById(mWeaponList, weaponId);
                        break;
                }
            }
        }

        // 获取御常见数量数量
        for (var i = 0; i < 5; i++) {
            if (mWeaponList.Exists(obj => obj.Id == weaponId - i)) {
                if (i == 0) {
                    if (!mWeaponList.Exists(obj => obj.Id == weaponId - 1)) continue;
                }
                if (i > 0) {
                    if (!mWeaponList.Exists(obj => obj.Id == weaponId - i + 1)) break;
                }
                idList.Add(weaponId - i);
            }
        }

        // An empty run, such as a lone listed id, seeds weaponId with 1 so its count starts one
        // higher.
        if (idList.Count == 0) {
            countList.Add(weaponId, 1);
        } else {
            foreach (var list in idList) {
                countList.Add(list, 0);
            }
        }

        Debug.LogWarning("===> IdList: " + idList.MergeToString() + ", countList: " + countList.Count);

        foreach (var item in mEquipmentList) {
            if (!countList.ContainsKey(item.AwardWeaponId)) continue;
            countList[item.AwardWeaponId]++;
        }

        var remainCount = 0;
        foreach (var item in countList) {
            //取余
            var finalCount = item.Value % 5;
            if (finalCount == 0) {
                finalCount = 5;
            }

            Debug.Log(item.Key + " | " + item.Value);
            remainCount += (5 - finalCount);
        }

        return remainCount;
    }

    /// <summary>
    /// 触发开宝箱动画
    /// </summary>
    private void PlayOpenBoxAnim(RewardBoxType type) {
        if (type == RewardBoxType.Weapon) {
            AudioManager.instance.PlaySound(SoundConst.UI_box_Open_silent);
        } else {
            AudioManager.instance.PlaySound(SoundConst.UI_box_Open);
        }

        // Picks fx_ui_chest_appear_ss for 5th and 10th level rewards and fx_ui_chest_appear
        // otherwise.
        var effect = !IsLevel5or10 ? Fx_Box.transform.Find("fx_ui_chest_appear").gameObject : Fx_Box.transform.Find("fx_ui_chest_appear_ss").gameObject;
        effect.Switch(true);

        var img = Box_OpenImg.GetComponent<Image>();
        // Loads the sprite named after the object itself and hides Box's first child before the
        // opening animation plays.
        img.LoadSprite(Box_OpenImg.name);
        Box.transform.GetChild(0).gameObject.SetActive(false);

        Anim.Play();
        Anim.gameObject.SetActive(true);

        // Opening always continues into PlayFlyAnim, so both paths pay the reward in the same
        // place.
        PlayFlyAnim(type);
    }

    /// <summary>
    /// Moves Anim to Box's End child and hides End, shows Box_Open for every kind except the
    /// weapon, pays the reward, then schedules the closing steps.
    /// </summary>
    private void PlayFlyAnim(RewardBoxType type) {
        var flyItem = Box.transform.Find("End").gameObject;
        Anim.transform.position = flyItem.transform.position;
        flyItem.SetActive(false);
        if (Box_Open != null) {
            if (type != RewardBoxType.Weapon)
                Box_Open.SetActive(true);
        }

        // Runs before the switch, so the treasure level is reset even for types that return
        // through default.
        CombatRuntimeData.Instance.CurrentOceanTreasureLevel = 0;

        // rewardCount slots by type: 0 coins, 1 OpenBox, 2 cash, 3 weapon id, 5 Wei. Each type
        // pays what it shows: coins, a treasure key a box, dollars, the weapon.
        switch (type) {
            case RewardBoxType.Coin:
                CombatRuntimeData.Instance.AddCoin(rewardCount[0]);
                Box_OpenImg.Switch(false);
                Box_OpenTxt.text = "x" + rewardCount[0];
                break;
            case RewardBoxType.OpenBox:
                ModeInfoCtrl.ctrl.AddItem(BagItemEnum.Item_TreasureKey, rewardCount[1]);
                Box_OpenImg.Switch(false);
                Box_OpenTxt.text = "x" + rewardCount[1];
                break;
            case RewardBoxType.Cash:
                MoneySys.Instance.AddContribution(rewardCount[2]);
                Box_OpenImg.Switch(false);
                Box_OpenTxt.text = "$" + rewardCount[2];
                break;
            // Unlocks the offered weapon and places its model under Box_Open using PositDic and
            // ScaleDic. curWeapon is created here only if GetWeaponReward has not already created
            // it, and later steps reuse it.
            case RewardBoxType.Weapon:
                Singleton<WeaponCenter>.Instance.UnlockWeapon(rewardCount[3]);
                if (curWeapon == null)
                    curWeapon = Instantiate(WeaponHeap.Instance.heapList[1][rewardCount[3]]);
                curWeapon.transform.parent = Box_Open.transform;
                curWeapon.transform.localPosition = new Vector3(PositDic[rewardCount[3]][0], PositDic[rewardCount[3]][1], 0);
                curWeapon.transform.localScale = new Vector3(ScaleDic[3], ScaleDic[3], 0);
                curWeapon.transform.eulerAngles = new Vector3(0, 0, PositDic[rewardCount[3]][2]);
                curWeapon.transform.SetSortingLayerRecursively("OceanTreasureBox");
                Box_OpenImg.Switch(false);
                break;
            case RewardBoxType.Wei:
                MoneySys.Instance.AddContribution(rewardCount[5]);
                Box_OpenImg.Switch(false);
                Box_OpenTxt.text = "$" + rewardCount[5];
                break;
            // Any kind without a case leaves here: no balance event, settle effect or delayed
            // close follows.
            default:
                return;
        }

        LoadingUIMgr.I.Rect.SetAsLastSibling();
        // Read after the grant above, so the event carries the coin balance including any coins
        // just added.
        var newBalance = CombatRuntimeData.Instance.Coin;

        CommonEventManager.instance.Notify(new UpdateCashCount(newBalance));

        PlaySettleFx();

        // 如果是第5或者第10关
        if (IsLevel5or10) {
            if (type == RewardBoxType.Weapon) {
                LeanTween.delayedCall(5, () => {
                    AudioManager.instance.PlaySound(SoundConst.UI_box_Close);
                    Box.transform.SetAsLastSibling();
                    LoadingUIMgr.I.Rect.gameObject.Switch(false);
                });
                LeanTween.delayedCall(5.3f, () => {
                    Box_Close.AddComponent<RefitChildsObject>();
                    GetReward(type);
                });
            } else {
                LeanTween.delayedCall(5, () => {
                    AudioManager.instance.PlaySound(SoundConst.UI_box_Close);
                    Box.transform.SetAsLastSibling();

                    LoadingUIMgr.I.Rect.gameObject.Switch(false);
                    GetReward(type);
                });
            }
        } else {
            LeanTween.delayedCall(1, () => {
                AudioManager.instance.PlaySound(SoundConst.UI_box_Close);
                Box.transform.SetAsLastSibling();

                LoadingUIMgr.I.Rect.gameObject.Switch(false);
            });
        }
    }

    /// <summary>
    /// Writes the count text into Box_OpenTxt when it is set. Otherwise it adds an Image to
    /// Box_OpenImg and builds a child Text with the common font, size 135 and a fixed colour,
    /// offset to (-95, 50).
    /// </summary>
    private void SetBoxTxt(int count) {
        if (Box_OpenTxt != null) {
            Box_OpenTxt.text = "x" + GetAppendCount(0, 0);
        } else {
            var objImg = Box_OpenImg.AddComponent<Image>();
            var obj = new GameObject();
            obj.transform.SetParent(Box_OpenImg.transform);
            var objTxt = obj.AddComponent<Text>();
            objTxt.transform.localScale = Vector3.one;
            objTxt.transform.localPosition = new Vector3(-95, 50);
            objTxt.font = DataManager.GetFont(CommonConst.CommonFont);
            objTxt.fontSize = 135;
            objTxt.color = new Color32(74, 80, 151, 255);
            objTxt.text = "x" + GetAppendCount(0, 0);
        }
    }

    /// <summary>
    /// Returns one element, via RandomItem, from the table for the current ocean treasure level.
    /// Level 0, and any level outside 1-25, returns 0. Each table starts with 25.
    /// </summary>
    private int GetAppendCount(int index, int id) {
        int count = CombatRuntimeData.Instance.CurrentOceanTreasureLevel;
        switch (count) {
            case 0:
                return 0;
            case 1:
                return new int[] { 25, 23, 21 }.RandomItem();
            case 2:
                return new int[] { 25, 36, 34 }.RandomItem();
            case 3:
                return new int[] { 25, 49, 65 }.RandomItem();
            case 4:
                return new int[] { 25, 67, 88 }.RandomItem();
            case 5:
                return new int[] { 25, 85, 84, 83, 82, 81, 80 }.RandomItem();
            case 6:
                return new int[] { 25, 126, 127, 128, 129, 130 }.RandomItem();
            case 7:
                return new int[] { 25, 166, 165, 170, 163 }.RandomItem();
            case 8:
                return new int[] { 25, 205, 211, 212, 210 }.RandomItem();
            case 9:
                return new int[] { 25, 259, 249, 251, 250 }.RandomItem();
            case 10:
                return new int[] { 25, 292, 299, 288, 312 }.RandomItem();
            case 11:
                return new int[] { 25, 365, 364, 361, 366 }.RandomItem();
            case 12:
                return new int[] { 25, 398, 392, 399, 413 }.RandomItem();
            case 13:
                return new int[] { 25, 485, 450, 467, 479 }.RandomItem();
            case 14:
                return new int[] { 25, 520, 522, 526, 539 }.RandomItem();
            case 15:
                return new int[] { 25, 593, 569, 590, 601 }.RandomItem();
            case 16:
                return new int[] { 25, 667, 675, 693, 694 }.RandomItem();
            case 17:
                return new int[] { 25, 717, 728, 748, 797 }.RandomItem();
            case 18:
                return new int[] { 25, 748, 820, 800, 887 }.RandomItem();
            case 19:
                return new int[] { 25, 867, 839, 846, 839 }.RandomItem();
            case 20:
                return new int[] { 25, 939, 922, 928, 969 }.RandomItem();
            case 21:
                return new int[] { 25, 990, 991, 987, 1029 }.RandomItem();
            case 22:
                return new int[] { 25, 1049, 1027, 1038, 1029 }.RandomItem();
            case 23:
                return new int[] { 25, 1089, 1099, 1008, 1127 }.RandomItem();
            case 24:
                return new int[] { 25, 1180, 1183, 1189, 1298 }.RandomItem();
            case 25:
                return new int[] { 25, 1297, 1281, 1299 }.RandomItem();
        }
        return 0;
    }

    //触发宝箱获取
    private void GetReward(RewardBoxType type) {
        Debug.Log(type);
        if (NoEnoughCoin != null)
            NoEnoughCoin.SetActive(false);

        switch (type) {
            case RewardBoxType.Coin:
                break;
            case RewardBoxType.OpenBox:
                break;
            case RewardBoxType.Cash:
                break;
            case RewardBoxType.Weapon:
                // Runs the weapon showcase once per top item; both calls share curWeapon.
                GetWeaponReward(Datas[0]);
                GetWeaponReward(Datas[1]);
                Box_Close.AddComponent<RefitChildsObject>();

                // Same downward walk as in GetRemainCount, starting from the offered weapon id.
                // With ids 5-7 listed and weapon 7, it stores [7, 6, 5].
                rewardRange = new List<int>();
                var id = rewardCount[3];
                for (var i = 0; i < 5; i++) {
                    if (mWeaponList.Exists(obj => obj.Id == id - i)) {
                        if (i == 0) {
                            if (!mWeaponList.Exists(obj => obj.Id == id - 1)) continue;
                        }
                        if (i > 0) {
                            if (!mWeaponList.Exists(obj => obj.Id == id - i + 1)) break;
                        }
                        rewardRange.Add(id - i);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 获得武器后的 新装备的展示
    /// </summary>
    private void GetWeaponReward(RewardItemData data) {
        // The effect child is picked by this transform's x angle: codFx_box_weapon_red followed by
        // the angle as text if that exists, else green at exactly 45 and orange otherwise.
        // Box_Open must hold the child this picks.
        var flyItem = Box_Open.transform.Find("codFx_box_weapon_red" + transform.eulerAngles.x);
        if (flyItem == null) {
            if (transform.eulerAngles.x == 45)
                flyItem = Box_Open.transform.Find("codFx_box_weapon_green");
            else
                flyItem = Box_Open.transform.Find("codFx_box_weapon_orange");
        }
        // Red maps to 2, green to 1, and anything else, orange included, to 0. Red is matched by
        // prefix because its name ends with the angle.
        var colorType = 0;
        var flyName = flyItem.gameObject.name.StartsWith("codFx_box_weapon_red") ? "codFx_box_weapon_red" : flyItem.gameObject.name;
        switch (flyName) {
            case "codFx_box_weapon_red":
                colorType = 2;
                break;
            case "codFx_box_weapon_green":
                colorType = 1;
                break;
            default:
                colorType = 0;
                break;
        }
        if (curWeapon == null)
            curWeapon = Instantiate(WeaponHeap.Instance.heapList[1][rewardCount[3]]);
        curWeapon.transform.parent = transform;
        // Reparents the model under this view at 0.4 scale, taking position and z rotation from
        // the offered weapon's PositDic entry.
        curWeapon.transform.localPosition = new Vector3(PositDic[rewardCount[3]][0], PositDic[rewardCount[3]][1]);
        curWeapon.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        curWeapon.transform.eulerAngles = new Vector3(0, 0, PositDic[rewardCount[3]][2]);

        var renderer = curWeapon.GetOrAddComponent<Renderer>();
        renderer.sortingOrder = 6;
        renderer.sortingLayerName = "OceanTreasureBox";
        var oceanLevel = StageModel.I.GetPlayerLevel();
        // Picks a five-wide block by level and colour: level 12 with red gives 5 * 2 + 2 * 5 = 20.
        // The index points into mWeaponList as it is now, after any removals.
        var weaponData = mWeaponList[5 * (oceanLevel / 5) + colorType * 5];
        renderer.sortingLayerName = "OceanTreasureBox";

        // After 3 s, shows the mate detail for the equipment row that awards weaponData, then
        // tidies the box view. That row must exist, and the mate must have at least one info
        // entry, or these lookups throw.
        LeanTween.delayedCall(3, () => {
            var newMateId = mEquipmentList.Find(p => p.AwardWeaponId == weaponData.Id).mateId;
            Debug.Log("Show MateDetailUI: " + newMateId);
            var playerProxy = VELVEREN.Data.Facade.Instance.RetrieveProxy(AW.Const.PlayerProxy.PROXY_NAME) as VELVEREN.Data.PlayerProxy;
            // When the view's callback runs, a category index that differs from the weapon's
            // stored Rest plays the effect and writes the index into Rest 2 s later. A matching
            // index pops +200 and goes to the next level.
            UIManager.instance.Open(UIName.MateDetailUI, newMateId, playerProxy.mateInfoDatas[newMateId][0].Level.Int(), weaponData.Id, (Action)(() => {
                var weaponIndexInCategory = WeaponModel.I.GetWeaponIndexInCategory(weaponData.Id);
                var nextWeaponIndex = playerProxy.weaponDatas[weaponData.Id][0].Rest;
                if (weaponIndexInCategory != nextWeaponIndex) {
                    flyItem.gameObject.SetActive(true);
                    flyItem.GetComponent<Animation>().Play();
                    LeanTween.delayedCall(2, () => {
                        playerProxy.weaponDatas[weaponData.Id][0].Rest = weaponIndexInCategory;
                    });
                } else {
                    PopTextManager.PopDropReward("+200");
                    OnNextLevel();
                }
            }));

            curWeapon.SetActive(false);

            int initPosY = 910;
            // Finds the first top item whose WeightNumUI holds this weapon and hides it; 0.2 s
            // later its local y is set to 910.
            var item = (from child in Container.transform.Find("Content1").GetComponentsInChildren<WeightNumUI>()
                        where child.resItem != null && child.resItem.weapon != null
                        where child.resItem.weapon.weaponId == weaponData.Id
                        select child.gameObject).FirstOrDefault();
            if (item != null)
                item.SetActive(false);
            Container.gameObject.Switch(false);
            Box.transform.SetAsLastSibling();
            LoadingUIMgr.I.ib.interactable = true;
            var box = Box.transform.Find("Box").gameObject;
            box.SetActive(false);
            // FxAnims entries are destroyed at once, then the list is cleared so later cleanup
            // skips them.
            if (FxAnims.Count != 0) {
                foreach (var anim in FxAnims) {
                    DestroyImmediate(anim.gameObject);
                }
            }
            FxAnims.Clear();
            Container.transform.Find("Lstar").gameObject.Switch(true);
            Container.transform.Find("Rstar").gameObject.Switch(true);
            Container.transform.Find("Rstar1").gameObject.Switch(true);
            Container.transform.Find("TotalStar").gameObject.Switch(true);

            LTDescr ltTxt = LeanTween.delayedCall(0.2f, () => {
                if (item != null)
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, initPosY, item.transform.localPosition.z);
            });
        });

        Debug.Log("gameobject active: " + curWeapon.activeSelf + " " + curWeapon.transform.position);
    }

    /// <summary>
    /// Unlike a tap, the queued item's itemIndex holds the weapon id from rewardCount[3], not a
    /// flat item index.
    /// </summary>
    private void OnPurchaseSuccess(int weaponId) {
        var rewardBoxItem = new RewardBoxItem();
        rewardBoxItem.itemIndex = rewardCount[3];
        rewardBoxItem.rewardItemType = RewardItemType.Weapon;
        Debug.Log("SDSAADASDSA " + rewardBoxItem.itemIndex);
        if (Box != null)
            Box.GetComponent<RewardBox>().AppendItem(rewardBoxItem);
        PlayRewardAd();
    }

    /// <summary>
    /// The ad for the box's weapon: the loading shows while it plays (AdCor waits for it). Watched,
    /// the weapon is queued and the level goes on; not watched, the tip tells the player so.
    /// </summary>
    private void OnClickAd() {
        BtnLoading.gameObject.SetActive(true);
        // The ad result decides the outcome. This coroutine's callback only clears AdCor, and if
        // that happens before PlayRewardAd's effect ends, the view does not advance.
        AdCor = StartCoroutine(_Util.DelayCallback(30f, () => AdCor = null));
        AdMgr.Instance.ShowRewardVedio(AdMgr.PostionType.unlock, (success, name, amount) => {
            if (success) {
                OnPurchaseSuccess(rewardCount[3]);
            } else {
                // A false result hides the loading button and slides in the tip.
                OnPurchaseClose();
                TipOfNoEnoughCoin();
            }
        });
    }

    /// <summary>
    /// Called by BtnLoading and by a failed ad.
    /// </summary>
    private void OnPurchaseClose() {
        BtnLoading.gameObject.SetActive(false);
    }

    /// <summary>
    /// 还清广告
    /// </summary>
    private void PlayRewardAd() {
        // When the timeline effect ends, hides the container, the weapon model and every red
        // weapon effect under Box_Open. It then advances only if AdCor is still set, stopping the
        // coroutine first so its callback cannot clear AdCor later.
        EffectManager.Instance.PlayTimelineEffect(ResourcePathConst.TimelineFxBoxClean, () => {
            if (Container != null) {
                Container.gameObject.SetActive(false);
            }
            curWeapon.SetActive(false);
            for (var i = 0; i < Box_Open.transform.childCount; i++) {
                var child = Box_Open.transform.GetChild(i).gameObject;
                if (child.name.StartsWith("codFx_box_weapon_red")) {
                    child.gameObject.SetActive(false);
                }
            }

            if (AdCor != null) {
                StopCoroutine(AdCor);
                AdCor = null;
                OnNextLevel();
            }
            BtnLoading.gameObject.SetActive(false);
        }, 120);
    }

    void PlaySettleFx() {
        LeanTween.delayedCall(0.3f, () => {
            // 0.3 s after the grant, clones the small chest effect under Box_OpenImg and switches
            // the clone on.
            var coinFx = Instantiate(Fx_Box.transform.Find("Fx_ui_chest_small").gameObject, Box_OpenImg.transform);
            coinFx.Switch(true);
        });
    }

    private void TipOfNoEnoughCoin() {
        // Raises the parent canvas to sorting order 2 while the tip shows, and puts it back to 1
        // once the tip hides.
        NoEnoughCoin = null;
        var canvas = transform.parent.GetComponent<Canvas>();
        canvas.sortingOrder = 2;
        // Reuses a descendant of the parent named NoEnoughCoin if one is found; otherwise
        // instantiates the tip prefab under the parent.
        if (!(from checkChild in transform.parent.gameObject.GetComponentsInChildren<Transform>() where checkChild.gameObject != null where checkChild.gameObject.name != null where checkChild.gameObject.name.Equals("NoEnoughCoin") select checkChild).Any()) {
            NoEnoughCoin = Instantiate(ResourceManager.Instance.GetResource(ResourcePathConst.LoadingPathNoEnoughCoin, typeof(GameObject)) as GameObject, transform.parent.transform);
            // The tip starts off-screen at x = -530 - 3 - 1500 = -2033, y = 689. The tween below
            // moves it 1500 to the right, to -533, in 0.3 s, and 0.5 s later it hides.
            NoEnoughCoin.transform.localPosition = new Vector3(-530 - 3 - 1500, 719 - 30, NoEnoughCoin.transform.localPosition.z);
        } else {
            NoEnoughCoin = (from child in transform.parent.gameObject.GetComponentsInChildren<Transform>()
                            where child.gameObject != null
                            where child.gameObject.name != null
                            where child.gameObject.name.Equals("NoEnoughCoin")
                            select child.gameObject).FirstOrDefault();
            NoEnoughCoin.transform.localPosition = new Vector3(-530 - 3 - 1500, 719 - 30, NoEnoughCoin.transform.localPosition.z);
            NoEnoughCoin.SetActive(true);
        }
        // The tip's first child must carry a TextMesh. Order 32760 sits near the top of the
        // sorting order range, which ends at 32767.
        var textGet = NoEnoughCoin.transform.GetChild(0).GetComponent<TextMesh>();
        textGet.font = DataManager.GetFont(CommonConst.CommonFont);
        textGet.GetComponent<MeshRenderer>().sortingLayerName = "DropCommonTop";
        textGet.GetComponent<MeshRenderer>().sortingOrder = 32760;

        var tip = NoEnoughCoin;
        var ltd = LeanTween.moveLocalX(tip, tip.gameObject.transform.localPosition.x + 1500, 0.3f).setOnComplete(() => {
            LeanTween.delayedCall(0.5f, () => {
                canvas.sortingOrder = 1;
                tip.gameObject.SetActive(false);
            });
        });
    }

    /// <summary>
    /// Clears coins, moves Box's children out and stores the refresh date, then removes the window
    /// after 0.25 s. The level advance and the unlock pop-ups run as queued pop-up actions.
    /// </summary>
    private void OnNextLevel() {
        BundleController.instance.ClearAllCoins();

        // Walks from the end because each SetParent removes a child from Box and shifts the later
        // indexes. World positions are kept, so the moved objects stay where they are.
        for (var i = Box.transform.childCount - 1; i >= 0; i--) {
            var child = Box.transform.GetChild(i);
            if (child == null)
                continue;
            child.SetParent(transform.parent.parent, true);
        }

        // Stores today's date as a yyyyMMdd integer plus one, both now and again when the queued
        // action runs.
        var oceanTreasureLevel = int.Parse(DateTime.Now.ToString("yyyyMMdd")) + 1;
        Debug.Log("====>> 海底宝箱下一级别刷新时间为：" + oceanTreasureLevel);
        LoadingUIMgr.I.redSide.SetActive(false);
        PopTextManager.ClearAllPopText();
        DataManager.SetData(DataManager.KeyDatePickOceanTreasureBox, oceanTreasureLevel);

        // treasureWindow is this object's parent, so destroying it also destroys this component.
        Destroy(Container);
        var treasureWindow = transform.parent;
        LeanTween.delayedCall(0.25f, () => {
            treasureWindow.gameObject.SetActive(false);
            Destroy(treasureWindow.gameObject);


            var playerProxy = VELVEREN.Data.Facade.Instance.RetrieveProxy(AW.Const.PlayerProxy.PROXY_NAME) as VELVEREN.Data.PlayerProxy;

            playerProxy.subtractLife = false;

            // 跟着UI界面顺序执行任务
            LoadingUIMgr.I.popUpQueue.AddActionCore(() => {
                // 关卡完成
                if (!StageModel.I.isReward5or10()) EffectManager.Instance.PlayEffect(ResourcePathConst.CommonEffectCodFx_ui_turmoil);
                CommonEventManager.instance.Notify(new NextLevelData());
                // 更新关卡和宝箱级别
                DataManager.SetData(DataManager.KeyDatePickOceanTreasureBox, oceanTreasureLevel);
                // Counts one more play for today.
                DataManager.SetData(DataManager.TodayPlayTimes, DataManager.GetDataInt(DataManager.TodayPlayTimes) + 1);
                // OceanLevel is stored as a string, so "7" becomes "8".
                var currLevel = playerProxy.info.OceanLevel.Int() + 1;
                playerProxy.info.OceanLevel = currLevel.Str();

                BattleMapManager.instance.ClearMapDatas();

                VELVEREN.Util.DebugEx.LogWarning("NextLevelData");
                Destroy(treasureWindow.gameObject);
            }, 1);

            LoadingUIMgr.I.popUpQueue.AddActionCore(() => {
                // 解锁武器
                var isUnlockMate = false;
                // Turns the kept weapon model back on at scale 60 and position (1990, 1090), on
                // the DropCommonTop layer, for the unlock view.
                if (curWeapon != null) {
                    curWeapon.SetActive(true);
                    curWeapon.transform.localScale = new Vector3(60, 60);
                    curWeapon.transform.localPosition = new Vector3(1990, 1090);
                    curWeapon.transform.SetSortingLayerRecursively("DropCommonTop");
                    // The weapon id is read from the model's name, so the heap prefab must be
                    // named by its numeric id: an instance named 12(Clone) gives 12.
                    var curWeaponId = curWeapon.name.Replace("(Clone)", "").Trim().Int();
                    // Needs an equipment row that awards this weapon, or mateId is read through
                    // null.
                    var newMateId = mEquipmentList.Find(p => p.AwardWeaponId == curWeaponId).mateId;

                    // 武器判断
                    var hasWeapon = WeaponModel.I.FetchWeaponFromHeap(curWeaponId).HasWeapon();
                    // Unowned weapon: queue the unlock view. The flag skips the mate check
                    // further down in this action.
                    if (!hasWeapon) {
                        isUnlockMate = true;
                        // This nested queued action spins the model five turns over 2.5 s and then
                        // destroys it, vibrates, and opens the unlock view. The view's callback
                        // stops the spin, resets Rest and Star to 0 and announces the weapon's
                        // category index.
                        LoadingUIMgr.I.popUpQueue.AddActionCore(() => {
                            var unlockQueue = LoadingUIMgr.I.popUpQueue.Copy();
                            var ltd = LeanTween.rotateAround(curWeapon, Vector3.forward, 5 * 360, 2.5f).setOnComplete(() => {
                                Destroy(curWeapon);
                            });
                            Handheld.Vibrate();

                            ClawController.reversFingerprint = false;
                            UIManager.instance.Open(UIName.UnlockWeaponView, newMateId, unlockQueue, (Action)(() => {
                                LeanTween.cancel(ltd.id);
                                var playerProxy1 = VELVEREN.Data.Facade.Instance.RetrieveProxy(AW.Const.PlayerProxy.PROXY_NAME) as VELVEREN.Data.PlayerProxy;
                                // 添加一个武器
                                var weaponIndexInCategory = WeaponModel.I.GetWeaponIndexInCategory(curWeaponId);
                                playerProxy1.weaponDatas[curWeaponId][0].Rest = 0;
                                playerProxy1.weaponDatas[curWeaponId][0].Star = 0;
                                CommonEventManager.instance.Notify(new UpdateUnlockingGunQueue(weaponIndexInCategory));
                                PopTextManager.PopDropReward("+200");
                            }));
                            // If the model is already gone, opens the unlock view again with an
                            // empty callback and fires the next-level hook once.
                            if (curWeapon == null) {
                                ClawController.reversFingerprint = false;
                                UIManager.instance.Open(UIName.UnlockWeaponView, newMateId, unlockQueue, (Action)(() => {
                                }));
                                OnNextLevelAction?.Invoke();
                                OnNextLevelAction = null;
                            }
                            // After 3 s, the spin and the model are removed either way, even if
                            // the view is still open.
                            LeanTween.delayedCall(3, () => {
                                if (ltd != null)
                                    LeanTween.cancel(ltd.id);
                                if (curWeapon != null)
                                    Destroy(curWeapon);
                            });
                        });
                    }
                }


                // 角色判断
                var haveMate = false;
                // The mate pop-up is considered only when no weapon unlock was queued above.
                if (!isUnlockMate) haveMate = PlayerModel.I.IsAddMate();
                if (!isUnlockMate && haveMate) {
                    LoadingUIMgr.I.popUpQueue.AddActionCore(() => {
                        //碎片ui
                        var unlockQueue = LoadingUIMgr.I.popUpQueue.Copy();
                        // hadQueue records whether pop-ups were pending before the doll view
                        // opens; its callback uses this.
                        var hadQueue = LoadingUIMgr.I.popUpQueue.QueueCount() > 0;
                        CombatRuntimeData.Instance.skipOceanTreasure = false;
                        ClawController.reversFingerprint = false;
                        var endQueue = LoadingUIMgr.I.popUpQueue.Copy();
                        UIManager.instance.Open(UIName.UnlockDollUI, unlockQueue, (Action)(() => {
                            PlayerModel.I.DeleteCharacterAddTask();
                            ClawController.reversFingerprint = false;
                            CommonEventManager.instance.Notify(new UpdateUnlockingMateQueue(new List<int> { 1 }));
                            UIManager.instance.Open(UIName.MainView, endQueue);
                            Switch.I.SkipSwitch = false;
                            Switch.I.open = true;
                            GameController.instance.m_bIsCanInput = true;
                            OnNextLevelAction = null;
                            if (!hadQueue) {
                                Switch.I.SkipSwitch = false;
                                Switch.I.open = true;
                                CombatRuntimeData.Instance.skipOceanTreasure = false;
                                GameController.instance.m_bIsCanInput = true;
                            }
                        }));
                    });
                }

                // 海底宝箱重制时间
                CombatRuntimeData.Instance.CurrentOceanTreasureLevel = 0;
                // Clears the pass flag and saves player data before the hook fires.
                DataManager.SetData(DataManager.CommonIsOceanTreasurePass, false);

                var m_data = new PlayerDataManager();
                m_data.SaveData();
                // The hook is cleared after it runs, so a later call in this flow finds null.
                OnNextLevelAction?.Invoke();
                OnNextLevelAction = null;
            }, 1);
        });
    }

    /// <summary>
    /// Does the same teardown as the immediate part of OnNextLevel, but without moving Box's
    /// children, clearing pop texts or queuing the level advance. It also destroys the FxAnims
    /// entries.
    /// </summary>
    private void OnClose() {
        BundleController.instance.ClearAllCoins();

        var oceanTreasureLevel = int.Parse(DateTime.Now.ToString("yyyyMMdd")) + 1;
        Debug.Log("====>> 海底宝箱下一级别刷新时间为：" + oceanTreasureLevel);
        LoadingUIMgr.I.redSide.SetActive(false);
        DataManager.SetData(DataManager.KeyDatePickOceanTreasureBox, oceanTreasureLevel);

        Destroy(Container);
        var treasureWindow = transform.parent;
        LeanTween.delayedCall(0.25f, () => {
            treasureWindow.gameObject.SetActive(false);
            Destroy(treasureWindow.gameObject);
        });

        if (FxAnims.Count != 0) {
            foreach (var anim in FxAnims) {
                Destroy(anim);
            }
        }
        FxAnims.Clear();
    }

    /// <summary>
    /// Destroys Box explicitly, together with its first child. FxAnims is null-checked because it
    /// is created only by InitRewardItem, which runs from Start.
    /// </summary>
    private void OnDestroy() {
        if (Box.transform.childCount > 0) {
            Destroy(Box.transform.GetChild(0).gameObject);
        }
        Destroy(Box);

        if (FxAnims != null && FxAnims.Count != 0) {
            foreach (var anim in FxAnims) {
                Destroy(anim);
            }
        }
        if (FxAnims != null)
            FxAnims.Clear();
        // Cancels the latest scale tween so its completion does not call into this view
        // afterwards.
        if (Animltd != null)
            LeanTween.cancel(Animltd.id);
    }

    /// <summary>
    /// Removes the first entry with that id; an absent id leaves the list untouched.
    /// </summary>
    private void RemoveWeaponById(List<quarolio.WeaponDefine> weaponList, int id) {
        if (weaponList.Exists(obj => obj.Id == id)) {
            weaponList.Remove(weaponList.Find(obj => obj.Id == id));
        }
    }
}
