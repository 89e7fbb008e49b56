using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AW.Game;
using quarolio;
using quarolio.data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Area L: treasure boxes (job 23), the reward box and the slot machine (24), in-battle rewards (25).
public class AreaLTests : EngineTest
{
    public AreaLTests()
    {
        // A fresh player and a fresh treasure map: the cached ones are dropped.
        typeof(PlayerManager).GetField("curPlayer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(DataManager.Manager<PlayerManager>(), null);
        typeof(Singleton<TreaseureManager>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TreasureBoxDefine.Reset();
    }

    public override void Dispose()
    {
        Global.assessmentLevel = 0;
        base.Dispose();
    }

    private static PlayerInfo Player => DataManager.Manager<PlayerManager>().GetCurPlayer();

    private static PlayerInfo Saved => new PlayerManager().GetCurPlayer();

    // A UI object under parent.
    private static GameObject UI(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null)
            go.transform.SetParent(parent, false);
        return go;
    }

    // A component set up as a scene would before it wakes: setup sets the game's own references,
    // and each unset engine reference gets a child object holding what the field names (a button
    // with its image).
    private static T Make<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component
    {
        GameObject go = UI(name, parent);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        setup?.Invoke(c);
        for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                bool serialized = f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
                bool engine = f.FieldType == typeof(GameObject) || (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(Image).Assembly);
                if (!serialized || !engine || f.GetValue(c) != null)
                    continue;
                GameObject child = UI(f.Name, c.transform);
                object value = f.FieldType == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(f.FieldType) ? child.transform : child.AddComponent(f.FieldType);
                if (value is Selectable selectable)
                    selectable.image = child.AddComponent<Image>();
                f.SetValue(c, value);
            }
        go.SetActive(true);
        return c;
    }

    private static object Get(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
    }

    // The map's view with its gun level marks ("0" to "10") and its box award panel.
    private static GameView Map()
    {
        TreasureAwardController award = Make<TreasureAwardController>("award", a =>
        {
            a.boxSp_open = new[] { new Sprite() };
            a.boxSp_close = a.boxSp_open;
            a.boxOpen = UI("boxOpen", a.transform).AddComponent<Image>();
            a.boxOpen.gameObject.AddComponent<Animation>().clip = new AnimationClip { length = 0.5f };
        });
        return Make<GameView>("map", gv =>
        {
            gv.gunLevels = Enumerable.Range(0, 11).Select(i => UI(i.ToString(), gv.transform)).ToArray();
            gv.award = award;
        });
    }

    // A box slot: under an image, its bar under the bar's own parent.
    private static TreasureBoxCtrl Slot(int index, Transform parent)
    {
        GameObject frame = UI("slot" + index, parent);
        frame.AddComponent<Image>();
        return Make<TreasureBoxCtrl>("box", slot =>
        {
            slot.index = index;
            slot.bar = UI("bar", UI("barFrame", slot.transform).transform).AddComponent<Image>();
        }, frame.transform);
    }

    // Job 23: on a fresh player the map starts at box 300 (step 15) whose gun (weapon 4) is not
    // had; opening the box with the gun's 30 fragments pays the star bonus, saves the fragments,
    // gives the gun and claims the star.
    [Fact]
    public void TreasureMapStartsAtItsFirstBoxAndOpeningItGivesTheGun()
    {
        GameView gv = Map();
        TreasureController panel = Make<TreasureController>("treasure", p =>
        {
            p.gv = gv;
            p.boxArray = Enumerable.Range(0, 4).Select(i => Slot(i, p.transform)).ToArray();
            p.gunLevels = gv.gunLevels;
        });
        EngineLoop.Run(2);

        Assert.Equal(15, gv.currentStep);
        Assert.Equal("9", panel.allNumber.text);
        Assert.Equal(TreasureBoxCtrl.ObtainState.NoObtain, panel.boxArray[0].BoxObtainState());
        Assert.Equal(0.5f, panel.boxArray[0].bar.fillAmount);
        Assert.True(gv.gunLevels[10].activeSelf);

        gv.award.OpenBox(400004, 30, 0);

        Assert.Equal(35, Saved.WeaponFragments[4]);
        Assert.Equal(WeaponState.Own, Saved.Weapons[4]);
        Assert.True(PlayerPrefsManager.GetBool("getStarReward300"));
        Assert.False(PlayerPrefsManager.GetBool("getCrownReward300"));
    }

    // The box slot and the claim flags the map rests on: a box reads as obtainable once its
    // collected fragments reach the gun's, and a part set reads 1 where an unset part reads 0; a
    // zero or negative add changes nothing.
    [Fact]
    public void BoxSlotFillsWithFragmentsAndClaimBitsReadBack()
    {
        GameView gv = Map();
        TreaseureManager.Instance.Init();
        TreasureBoxCtrl slot = Slot(0, null);
        TreasureBoxDefine box = TreasureBoxDefine.GetValue(1);

        slot.InitData(box, gv);
        Assert.False(slot.canGet.activeSelf);
        Assert.True(slot.star.activeSelf);

        GameData.Instance.PlayerProp.GunStatusData.FragmentDic[2] = 30;
        slot.InitData(box, gv);
        Assert.Equal(1f, slot.bar.fillAmount);
        Assert.True(slot.canGet.activeSelf);

        MethodInfo setBit = typeof(TreasureAwardController).GetMethod("SetBit", BindingFlags.NonPublic | BindingFlags.Instance);
        MethodInfo checkBit = typeof(TreasureAwardController).GetMethod("CheckBit", BindingFlags.NonPublic | BindingFlags.Instance);
        int bits = (int)setBit.Invoke(gv.award, new object[] { 0, 2 });
        Assert.Equal(1, checkBit.Invoke(gv.award, new object[] { bits, 2 }));
        Assert.Equal(0, checkBit.Invoke(gv.award, new object[] { bits, 1 }));
        Assert.Equal(1, checkBit.Invoke(gv.award, new object[] { 0b101, 2 }));

        gv.award.OpenBox(400004, 0, 0);
        Assert.False(Saved.WeaponFragments.ContainsKey(4));
        Assert.False(PlayerPrefsManager.GetBool("getStarReward300"));
    }

    // Job 24: choosing an item of the reward box plays its opening and gives the level's coins
    // (level 1 rewards 100), saved.
    [Fact]
    public void RewardBoxOpenedGivesTheLevelsCoins()
    {
        Global.assessmentLevel = 1;
        LoadingUIMgr loading = Make<LoadingUIMgr>("loading", l =>
        {
            l.Rect = UI("rect", l.transform).AddComponent<LoadingUIMgr.LoadingRect>();
            l.Rect.gameObject.AddComponent<CanvasGroup>();
        });
        GameObject container = UI("Container");
        foreach (var (content, count) in new[] { ("Content1", 2), ("ContentCustom", 6), ("Content2", 3) })
        {
            GameObject contentObject = UI(content, container.transform);
            for (int i = 0; i < count; i++)
                UI("item" + i, contentObject.transform).SetActive(false);
        }
        GameObject box = UI("Box");
        box.AddComponent<RewardBox>();
        UI("closed", box.transform);
        UI("End", box.transform);
        GameObject fx = UI("Fx_Box");
        foreach (string name in new[] { "fx_ui_chest_appear", "fx_ui_chest_appear_ss", "Fx_ui_chest_small" })
            UI(name, fx.transform);
        RewardBoxViwe view = Make<RewardBoxViwe>("rewardBox", v =>
        {
            Set(v, "Container", container);
            Set(v, "Box", box);
            Set(v, "Fx_Box", fx);
        });
        EngineLoop.Run(2);

        Transform first = container.transform.Find("Content1").GetChild(0);
        Assert.True(first.gameObject.activeSelf);
        first.GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(300);

        Assert.Single(box.GetComponent<RewardBox>().items);
        Assert.Equal(100, Saved.Coins);
    }

    // A slot machine draw: the ring turns, stops, and one prize is shown and given (a coin prize
    // of index 3 is 30000 coins, its item one fragment of equipment 1); the second turn that
    // follows gives nothing and leaves the button on draw-again.
    [Fact]
    public void SlotMachineDrawGivesExactlyOnePrize()
    {
        SlotMachineReward reward = Make<SlotMachineReward>("reward", r =>
        {
            GameObject goFx = UI("goFx", r.transform);
            foreach (string side in new[] { "R", "L" })
                UI("1", UI(side, (goFx.transform.Find("fx_clips_start") ?? UI("fx_clips_start", goFx.transform).transform)).transform);
            Set(r, "goFx", goFx);
            GameObject get = UI("BtnGet", r.transform);
            get.AddComponent<CanvasGroup>();
            Button btnGet = get.AddComponent<Button>();
            btnGet.image = get.AddComponent<Image>();
            Set(r, "BtnGet", btnGet);
        });
        List<SlotMachineItem> items = Enumerable.Range(0, 4).Select(i => Make<SlotMachineItem>("slot" + i, item =>
        {
            item.RewardType = RewardItemType.Rewarditem_Coin;
            item.Index = 3;
            item.Data = new RewardItemData { itemType = (int)Global.ItemType.Equipment, itemid = 1, count = 1 };
        })).ToList();
        SlotMachineView machine = Make<SlotMachineView>("machine", m =>
        {
            Set(m, "Items", items);
            Set(m, "RewardPanel", reward);
        });
        ((Text)Get(machine, "KeyCountTxt")).text = "0";
        EngineLoop.Run(2);

        ((Button)Get(machine, "BtnDraw")).onClick.Invoke();
        EngineLoop.Run(1200);

        Assert.Equal(30000, Saved.Coins);
        Assert.Equal(1, Saved.FragmentCollected[1]);
        Assert.Single((List<RewardItemData>)Get(reward, "Datas"));
        Assert.Equal(LotteryType.LTY_DRAW_AGAIN, Get(machine, "BtnStatus"));
    }

    // Job 25: the level's reward (bullets, id 14) is taken through an ad: the bullets effect goes
    // on the player, the draw is counted and the level's reward is used up.
    [Fact]
    public void InBattleRewardTakenThroughAnAdGivesTheBuff()
    {
        Global.assessmentLevel = 3;
        UI("player").AddComponent<Globe.GlobePlayer>();
        RewardRandomInfo.SetRewardID(LotteryResults.RewardBuff, 3, 14);
        PauseCtrl pause = Make<PauseCtrl>("pause");
        pause.pauseObj.SetActive(false);
        RewardInfoContrl info = Make<RewardInfoContrl>("rewardInfo", r =>
        {
            for (int i = 0; i < 3; i++)
                UI("button", UI("part" + i, r.transform).transform).AddComponent<Button>();
            r.pauseCtrl = pause;
        });
        GameObject bullets = (GameObject)Get(info, "go_bullet");
        bullets.name = "bullets";
        EngineLoop.Run(2);

        ((Button)Get(info, "btnAD")).onClick.Invoke();
        EngineLoop.Run(5);

        Assert.NotNull(Globe.player.transform.Find("bullets(Clone)"));
        Assert.Equal(1, PlayerPrefsManager.GetInt("DrawTheAnalysis_" + RewardType.ChangeBulletRange));
        Assert.False(((Image)Get(info, "lightCircul")).gameObject.activeSelf);
        Assert.Equal((int)LotteryResults.RewardBuff, PlayerPrefsManager.GetInt("LotteryNumber"));
    }

    // The tips and the flying items refuse what they do not know: an item id missing from the item
    // table shows no tip, and got items of ids outside 1 to 16 make no flying icon.
    [Fact]
    public void UnknownItemsShowNoTipAndFlyNothing()
    {
        Transform parent = UI("hud").transform;
        int before = UnityEngine.Object.FindObjectsOfType<Transform>().Length;
        ItemTipsController.ShowItemTips(999, parent, Vector3.zero, null);
        Assert.Equal(before, UnityEngine.Object.FindObjectsOfType<Transform>().Length);

        UIGetTips tips = Make<UIGetTips>("getTips");
        UIGetItem got = new UIGetItem();
        got.Items.Add(new UIGetItem.ItemEntry { iTemId = 17, amount = 1 });
        before = UnityEngine.Object.FindObjectsOfType<Transform>().Length;
        tips.OnInIt(got, Vector3.zero, Vector3.zero, Vector3.zero);
        Assert.Null(tips.OnComplete);
        Assert.Equal(before, UnityEngine.Object.FindObjectsOfType<Transform>().Length);
    }
}
