using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using AW.Game;
using quarolio;
using quarolio.data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Treasure boxes, the reward box and the slot machine, in-battle rewards.
public class RewardTests : EngineTest
{
    public RewardTests()
    {
        // A fresh treasure map: the cached one is dropped.
        typeof(Singleton<TreaseureManager>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TreasureBoxDefine.Reset();
    }

    public override void Dispose()
    {
        Global.currLevel = 0;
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

    // The map's scene manager and view with its gun level marks ("0" to "10") and its box award
    // panel, whose close button shows once a box has opened.
    private static GameView Map()
    {
        UI("scene").AddComponent<MySceneManager>();
        TreasureAwardController award = Make<TreasureAwardController>("award", a =>
        {
            a.boxSp_open = new[] { new Sprite() };
            a.boxSp_close = a.boxSp_open;
            a.boxOpen = UI("boxOpen", a.transform).AddComponent<Image>();
            a.boxOpen.gameObject.AddComponent<Animation>().clip = new AnimationClip { length = 0.5f };
        });
        award.closeBtn.gameObject.SetActive(false);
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

    // The treasure panel on the map, its four box slots under it.
    private static TreasureController Panel(GameView gv)
    {
        return Make<TreasureController>("treasure", p =>
        {
            p.gv = gv;
            p.boxArray = Enumerable.Range(0, 4).Select(i => Slot(i, p.transform)).ToArray();
            p.gunLevels = gv.gunLevels;
        });
    }

    // A fresh player's map starts at its first box (box 1, the crossbow's, step 1). With the
    // crossbow's 30 fragments collected its slot can be obtained: a tap opens it once (30 more
    // fragments and the star's 2, saved; the crossbow given; the box claimed), the slider ends in
    // the opened box, a second tap pays nothing, and the close button reloads the map, which goes
    // on to the next box (box 2, the crossbow 3's, not yet obtainable): box 1 pays once.
    [Fact]
    public void TreasureMapOpensItsFirstBoxOnceWhenItsFragmentsAreCollected()
    {
        Player.WeaponFragments[2] = 30;
        GameView gv = Map();
        TreasureController panel = Panel(gv);
        EngineLoop.Run(2);

        Assert.Equal(1, gv.currentStep);
        Assert.Equal(TreasureBoxCtrl.ObtainState.NoObtain, panel.boxArray[0].BoxObtainState());
        Assert.Equal(TreasureBoxCtrl.ObtainState.CanObtain, panel.boxArray[1].BoxObtainState());
        Assert.True(panel.boxArray[1].canGet.activeSelf);

        panel.boxArray[1].btn.onClick.Invoke();
        EngineLoop.Run(40);
        panel.boxArray[1].btn.onClick.Invoke();
        EngineLoop.Run(40);

        Assert.Equal(62, Saved.WeaponFragments[2]);
        Assert.Equal(WeaponState.Own, Saved.Weapons[2]);
        Assert.True(PlayerPrefsManager.GetBool("getStarReward1"));
        Assert.True(gv.award.boxOpen.gameObject.activeSelf);
        Assert.True(gv.award.closeBtn.gameObject.activeSelf);

        gv.award.closeBtn.onClick.Invoke();
        EngineLoop.Run(1);
        Assert.True(gv == null);
        Assert.True(GlobalData.RefreshMap);

        GameView again = Map();
        TreasureController reloaded = Panel(again);
        EngineLoop.Run(2);
        Assert.Equal(TreasureBoxCtrl.ObtainState.NoObtain, reloaded.boxArray[1].BoxObtainState());
        reloaded.boxArray[1].btn.onClick.Invoke();
        EngineLoop.Run(40);
        Assert.Equal(62, Saved.WeaponFragments[2]);
        Assert.Equal(0, Saved.WeaponFragments.GetValueOrDefault(3));
    }

    // A box whose fragments are not all collected stays closed: its slot reads not obtainable and a
    // tap pays nothing; once every box is claimed the map falls back to its last box (300, step 15).
    [Fact]
    public void BoxWithoutItsFragmentsStaysClosedAndAClaimedMapShowsItsLastBox()
    {
        Player.WeaponFragments[2] = 10;
        GameView gv = Map();
        TreasureController panel = Panel(gv);
        EngineLoop.Run(2);

        Assert.Equal(TreasureBoxCtrl.ObtainState.NoObtain, panel.boxArray[1].BoxObtainState());
        Assert.False(panel.boxArray[1].canGet.activeSelf);
        panel.boxArray[1].btn.onClick.Invoke();
        EngineLoop.Run(40);
        Assert.Equal(10, Player.WeaponFragments[2]);
        Assert.False(PlayerPrefsManager.GetBool("getStarReward1"));

        foreach (int id in new[] { 1, 2, 300 })
            foreach (string claim in new[] { "getStarReward", "getCrownReward" })
                PlayerPrefsManager.SetBool(claim + id, true);
        GameView second = Map();
        Panel(second);
        EngineLoop.Run(2);
        Assert.Equal(15, second.currentStep);
    }

    // Each item of the reward box plays its opening and pays what it drew: the coins item
    // the level's coins (level 1 rewards 100), the cash item dollars and no coins, saved. The ad
    // button's ad queues the box's weapon and goes on to the next level, saved.
    [Fact]
    public void RewardBoxItemsPayWhatTheyDrewAndTheAdGoesToTheNextLevel()
    {
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(dataDir).FullName, "localuser.json"), "{\"maxLevel\":1}");
        LoadingUIMgr loading = Make<LoadingUIMgr>("loading", l =>
        {
            l.Rect = UI("rect", l.transform).AddComponent<LoadingUIMgr.LoadingRect>();
            l.Rect.gameObject.AddComponent<CanvasGroup>();
        });
        StartData();
        UI("bundle").AddComponent<BundleController>();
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
            Set(v, "Box_OpenImg", UI("Box_OpenImg", v.transform));
            ((GameObject)Get(v, "Box_OpenImg")).AddComponent<Image>();
        }, UI("window", UI("canvas").transform).transform);
        EngineLoop.Run(2);

        Transform first = container.transform.Find("Content1").GetChild(0);
        Assert.True(first.gameObject.activeSelf);
        first.GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(300);
        Assert.Equal(100, Saved.Coins);
        Assert.Equal(0, Saved.Dollars);

        container.transform.Find("Content2").GetChild(0).GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(300);
        Assert.Equal(2, box.GetComponent<RewardBox>().items.Count);
        Assert.Equal(100, Saved.Coins);
        Assert.True(Saved.Dollars >= 1);

        ((Button)Get(view, "BtnAd")).onClick.Invoke();
        EngineLoop.Run(300);
        Assert.Equal(RewardItemType.Weapon, box.GetComponent<RewardBox>().items[2].rewardItemType);
        Assert.Equal("1", PlayerPrefs.GetString("OceanLevel"));
    }

    // The slot machine panel as its prefab holds it: six slots (keys, coins, dollars, a weapon, 50
    // jewels, coins) and its reward panel, opened.
    private static SlotMachineView SlotMachine(out SlotMachineReward reward, out List<SlotMachineItem> items)
    {
        reward = Make<SlotMachineReward>("reward", r =>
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
        Make<RewardWinUI>("rewardWin");
        RewardItemType[] kinds = { RewardItemType.Rewarditem_Key, RewardItemType.Rewarditem_Coin, RewardItemType.Dollars, RewardItemType.Weapon, RewardItemType.Rewarditem_Jewel, RewardItemType.Rewarditem_Coin };
        items = kinds.Select((kind, i) => Make<SlotMachineItem>("slot" + i, item =>
        {
            item.RewardType = kind;
            item.Index = kind == RewardItemType.Rewarditem_Jewel ? 50 : 2;
        })).ToList();
        SlotMachineReward panel = reward;
        List<SlotMachineItem> slots = items;
        SlotMachineView machine = Make<SlotMachineView>("machine", m =>
        {
            Set(m, "Items", slots);
            Set(m, "RewardPanel", panel);
        });
        ((Text)Get(machine, "KeyCountTxt")).text = "0";
        EngineLoop.Run(2);
        return machine;
    }

    // A slot machine draw costs a key (or 100 jewels): with neither the draw is refused and gives
    // nothing. The slots are dealt their prizes from the machine's lists when it opens. Five
    // openings drawn with 3 keys and then 200 jewels: each time the ring turns and its light stops
    // on the slot whose prize is shown and paid, nothing else (no stray fragment), and the button
    // goes to draw-again. Seeded, the draws pay 500 coins, 50 jewels, 5000 coins, weapon 6 and 50
    // jewels.
    [Fact]
    public void SlotMachineDrawsStopOnThePrizeTheyPay()
    {
        UnityEngine.Random.InitState(1);
        SlotMachineView machine = SlotMachine(out SlotMachineReward reward, out List<SlotMachineItem> items);
        ((Button)Get(machine, "BtnDraw")).onClick.Invoke();
        EngineLoop.Run(1200);
        Assert.Equal(0, Player.Coins);
        Assert.Equal(LotteryType.LTY_DRAW, Get(machine, "BtnStatus"));

        Player.Keys = 3;
        Player.Diamonds = 200;
        for (int draw = 0; draw < 5; draw++)
        {
            if (draw > 0)
                machine = SlotMachine(out reward, out items);
            ((Button)Get(machine, "BtnDraw")).onClick.Invoke();
            int lit = -1;
            for (int frame = 0; frame < 1200; frame++)
            {
                EngineLoop.RunFrame();
                int on = items.FindIndex(i => ((GameObject)Get(i, "SelectImg")).activeSelf);
                lit = on >= 0 ? on : lit;
            }
            Assert.Equal(items[lit].Data, Assert.Single((List<RewardItemData>)Get(reward, "Datas")));
            Assert.Equal(LotteryType.LTY_DRAW_AGAIN, Get(machine, "BtnStatus"));
        }

        Assert.Equal(0, Saved.Keys);
        Assert.Equal(100, Saved.Diamonds);
        Assert.Equal(5500, Saved.Coins);
        Assert.Equal(0, Saved.Dollars);
        Assert.Equal(WeaponState.Own, Assert.Single(Saved.Weapons).Value);
        Assert.Empty(Saved.FragmentCollected);

        // A click while the ring turns stops it on the slot it is at, which is the prize shown, and
        // charges no second draw; once the prize shows, the close button works again.
        Player.Diamonds = 200;
        machine = SlotMachine(out reward, out items);
        ((Button)Get(machine, "BtnDraw")).onClick.Invoke();
        while (!Equals(Get(machine, "LtyStatus"), LotteryStatus.LTY_TURN))
            EngineLoop.RunFrame();
        ((Button)Get(machine, "BtnDraw")).onClick.Invoke();
        Assert.Equal(100, Player.Diamonds);
        int stop = (int)Get(machine, "CurrId");
        EngineLoop.Run(300);
        Assert.Equal(items[stop].Data, Assert.Single((List<RewardItemData>)Get(reward, "Datas")));
        Assert.True(((Button)Get(machine, "BtnClose")).interactable);
    }

    // The practice battle of a returning player (levels up to 3 passed) as its scene holds it (the
    // carbine in hand: a magazine of 20; its arm: attack 10, reload 2 s), with the player, the pause
    // panel and the reward view, started with the random draw seeded.
    private RewardInfoContrl Battle(int seed, out PracticeShootView view)
    {
        Directory.CreateDirectory(dataDir);
        File.WriteAllText(Path.Combine(dataDir, "localuser.json"), "{\"maxLevel\":3}");
        view = PracticeBattleTests.MakeBattle();
        UI("player").AddComponent<Globe.GlobePlayer>();
        ArmController arm = view.shooter.armCtrl;
        arm.baseBodyDamage = 10;
        arm.currHitDamage = 10;
        arm.changeMagazineSpeed = 2f;
        PauseCtrl pause = Make<PauseCtrl>("pause");
        pause.pauseObj.SetActive(false);
        RewardInfoContrl info = Make<RewardInfoContrl>("rewardInfo", r =>
        {
            for (int i = 0; i < 3; i++)
                UI("button", UI("part" + i, r.transform).transform).AddComponent<Button>();
            r.pauseCtrl = pause;
        });
        UnityEngine.Random.InitState(seed);
        EngineLoop.Run(2);
        return info;
    }

    // The level's reward is drawn when its battle starts (seeded: bullets 14, attack 15,
    // reload 17, or none) and taken through the ad: the battle changes (its magazine a clip more,
    // 20 to 40, shown at once; a fifth more attack; reload 1.5 times as fast), and the level's reward is used up,
    // so a second ad changes nothing.
    [Theory]
    [InlineData(3, 14)]
    [InlineData(10, 15)]
    [InlineData(4, 17)]
    [InlineData(1, 0)]
    public void InBattleRewardTakenThroughAnAdChangesTheBattleOnce(int seed, int reward)
    {
        RewardInfoContrl info = Battle(seed, out PracticeShootView view);
        ArmController arm = view.shooter.armCtrl;
        Assert.Equal(reward, PlayerPrefsManager.GetInt("HasReward3"));

        for (int ad = 0; ad < 2; ad++)
        {
            ((Button)Get(info, "btnAD")).onClick.Invoke();
            EngineLoop.Run(5);
        }

        Assert.Equal(reward == 14 ? 40 : 20, PracticeBattleTests.Pro(view).getCurBullet());
        Assert.Equal(reward == 14 ? "40" : "20", ((Text)Get(view, "remainBullets")).text);
        Assert.Equal(reward == 15 ? 12 : 10, arm.currHitDamage);
        Assert.Equal(reward == 17 ? 2f / 1.5f : 2f, arm.reloadDuration, 3);
        Assert.Equal(0, PlayerPrefsManager.GetInt("HasReward3"));
        Assert.False(((Image)Get(info, "lightCircul")).gameObject.activeSelf);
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
