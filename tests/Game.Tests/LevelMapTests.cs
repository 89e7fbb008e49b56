using System.IO;
using System.Linq;
using quarolio;
using quarolio.data;
using UIPlugs.ScrollCircleMaker;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The level map and the level enter dialog.
public class LevelMapTests : EngineTest
{
    // A page cell as a page prefab would carry: it keeps the row it was configured for.
    private class PageCell : ScrollableCell
    {
        public int shownRow = -1;

        public override void ConfigureCellData()
        {
            shownRow = indexPath.row;
        }
    }

    private static PageView Pages(int count)
    {
        GameObject root = new GameObject("pages");
        root.SetActive(false);
        ScrollRect scroll = root.AddComponent<ScrollRect>();
        scroll.content = Child(root, "content").AddComponent<RectTransform>();
        GameObject cell = new GameObject("page");
        cell.SetActive(false);
        PageView view = root.AddComponent<PageView>();
        view.scrollRect = scroll;
        view.cellPrefab = cell.AddComponent<PageCell>();
        root.SetActive(true);
        EngineLoop.RunFrame();
        view.InitializeWithData(Enumerable.Range(1, count).ToList());
        return view;
    }

    // A saved profile: the highest level passed and the medals won.
    private void Profile(string user)
    {
        Directory.CreateDirectory(dataDir);
        File.WriteAllText(Path.Combine(dataDir, "localuser.json"), user);
        StartData();
    }

    // A challenge item as its prefab holds it.
    private static GameObject ChallengeItemPrefab()
    {
        GameObject itemPrefab = Resources.Load<GameObject>("Prefabs/UI/ChallengeItem");
        itemPrefab.SetActive(false);
        itemPrefab.AddComponent<Button>();
        ChallengeItem challenge = itemPrefab.AddComponent<ChallengeItem>();
        foreach (string name in new[] { "go_Common", "go_Time", "go_Crown", "go_Gun" })
            Set(challenge, name, Child(itemPrefab, name));
        foreach (string name in new[] { "gun_normal", "gun_gray" })
            Set(challenge, name, Child(itemPrefab, name).AddComponent<Image>().gameObject);
        foreach (string name in new[] { "bg_Common", "levelInfoImg" })
            Set(challenge, name, Child(itemPrefab, name).AddComponent<Image>());
        itemPrefab.transform.Find("gun_normal").gameObject.SetActive(false);
        itemPrefab.transform.Find("levelInfoImg").gameObject.SetActive(false);
        challenge.btn = Child(itemPrefab, "btn").AddComponent<Button>();
        challenge.Medal = Child(itemPrefab, "Medal").AddComponent<Image>();
        foreach (string name in new[] { "copper", "silver", "gold" })
            Set(challenge, name, Resources.Load<Sprite>("ui/" + name));
        itemPrefab.SetActive(true);
        return itemPrefab;
    }

    // The enter dialogs' parts, as both prefabs hold them.
    private static GameObject EnterDialogPrefab(MonoBehaviour dialog)
    {
        GameObject go = dialog.gameObject;
        Set(dialog, "StageNum", Child(go, "stage").AddComponent<Text>());
        Button play = Child(go, "btnPlay").AddComponent<Button>();
        Child(play.gameObject, "label");
        Set(dialog, "btnPlay", play);
        Set(dialog, "btnClose", Child(go, "btnClose").AddComponent<Button>());
        Set(dialog, "btnAD", Child(Child(go, "adBox"), "btnAD").AddComponent<Button>());
        Set(dialog, "play", Child(go, "play"));
        Set(dialog, "loading", Child(go, "loading"));
        Set(dialog, "mainAni", go.AddComponent<Animation>());
        Set(dialog, "ani", Child(go, "box").AddComponent<Animation>());
        return go;
    }

    // The level map placed in its scene: two page layouts of one stage place each, its enter dialogs (the plain one
    // and the panel) as their prefabs hold them, and the map scene's ad bet and skill chooser; the profile saved.
    private MapView Map(string profile)
    {
        Profile(profile);
        ChallengeItemPrefab();
        EnterView enter = Resources.Load<EnterView>("UI/EnterView");
        GameObject row = Child(EnterDialogPrefab(enter), "weaponRow");
        row.AddComponent<RectTransform>();
        Child(row, "bg").AddComponent<Image>();
        Set(enter, "weaponType", Child(Child(row, "weapon"), "icon").AddComponent<Image>());
        EnterViewPanel panel = Resources.Load<EnterViewPanel>("UI/EnterViewPanel");
        GameObject go = EnterDialogPrefab(panel);
        Set(panel, "weaponType", Child(Child(go, "weapon"), "icon").AddComponent<Image>());
        Set(panel, "horizontalStripe", Child(go, "stripe").AddComponent<Image>());
        Set(panel, "StageIcon", Child(go, "stageIcon"));
        Set(panel, "commonWeapon", Resources.Load<Sprite>("ui/common_weapon"));
        Set(panel, "gatlin", Resources.Load<Sprite>("ui/gatlin"));
        ((GameObject)Resources.Load("Gun/tip/NoEnough Coin")).AddComponent<TipScript>();
        new GameObject("ads").AddComponent<MapScene4Ads>();
        new GameObject("skills").AddComponent<SkillChoiceView>();

        GameObject map = new GameObject("map");
        map.SetActive(false);
        MapView view = map.AddComponent<MapView>();
        GameObject layouts = Child(map, "layouts");
        for (int p = 0; p < 2; p++)
            Child(Child(layouts, "page" + p), "pos").transform.localPosition = new Vector3(100 * p, 10 * p, 0);
        Set(view, "MapItsmsPosRoot", layouts.AddComponent<RectTransform>());
        GameObject cell = new GameObject("mapPage");
        cell.SetActive(false);
        MapPage page = cell.AddComponent<MapPage>();
        Set(page, "Road", Child(cell, "road"));
        Set(page, "mContent", new System.Collections.Generic.List<Transform> { Child(cell, "items").transform });
        ScrollRect scroll = map.AddComponent<ScrollRect>();
        scroll.content = Child(map, "content").AddComponent<RectTransform>();
        PageView pages = map.AddComponent<PageView>();
        pages.scrollRect = scroll;
        pages.cellPrefab = page;
        Set(view, "scroller", pages);
        map.SetActive(true);
        EngineLoop.Run(2);
        return view;
    }

    // Taps a stage on the map; the dialog it opens starts the next frame.
    private static T Tap<T>(MapView map, int stage) where T : Component
    {
        map.GetComponentsInChildren<ChallengeItem>()[stage - 1].GetComponent<Button>().onClick.Invoke();
        EngineLoop.RunFrame();
        return Object.FindObjectOfType<T>();
    }

    // The map placed in its scene lays the challenge's stages out at the places of its page layouts (used in
    // turn), each with its progress (level 1 passed with silver, level 2 open), a road leading on from all but the
    // last page; paging to the last eases the scroll to its end. A tap on stage 2 makes it the current challenge and
    // opens its enter dialog over the map, which takes the map's touches until it closes.
    [Fact]
    public void MapShowsItsStagesAndATapOpensTheStageDialog()
    {
        MapView map = Map("{\"maxLevel\":1,\"medals\":[{\"ID\":1,\"Medal\":3}]}");
        ScrollRect scroll = map.GetComponent<ScrollRect>();
        MapPage[] shown = scroll.content.GetComponentsInChildren<MapPage>();
        Assert.Equal(new[] { true, false }, shown.Select(m => m.transform.Find("road").gameObject.activeSelf));
        ChallengeItem[] items = shown.Select(m => m.GetComponentInChildren<ChallengeItem>()).ToArray();
        Assert.Equal(new Vector3(100, 10, 0), items[1].transform.localPosition);
        Assert.Equal(new[] { true, false }, items.Select(i => i.transform.Find("gun_normal").gameObject.activeSelf));
        Assert.Equal(new[] { true, false }, items.Select(i => i.transform.Find("bg_Common").gameObject.activeSelf));
        Assert.Equal(new[] { true, false }, items.Select(i => i.transform.Find("levelInfoImg").gameObject.activeSelf));
        Assert.Equal("silver", items[0].Medal.sprite.name);

        map.GetComponent<PageView>().PageTo(1);
        EngineLoop.Run(150);
        Assert.Equal(1f, scroll.horizontalNormalizedPosition, 3);

        EnterView dialog = Tap<EnterView>(map, 2);
        Assert.Equal("2", dialog.transform.Find("stage").GetComponent<Text>().text);
        Assert.Equal(2, Global._CurChallengeData.challengeID);
        Assert.True(MapContainerManager.touchControl);
        dialog.transform.Find("btnClose").GetComponent<Button>().onClick.Invoke();
        EngineLoop.RunFrame();
        Assert.False(MapContainerManager.touchControl);
        Assert.False(dialog);
        Assert.True(map);
    }

    // A drag longer than a fifth of the screen moves one page (a finger ending to the left goes back one);
    // a short slow drag settles on the nearest page.
    [Fact]
    public void PageDragsMoveOnePageOrSnapToTheNearest()
    {
        PageView view = Pages(10);
        view.SetPage(3);
        PointerEventData drag = new PointerEventData(null) { pressPosition = new Vector2(600, 0), position = new Vector2(300, 0) };
        view.OnBeginDrag(drag);
        EngineLoop.Run(15);
        view.OnEndDrag(drag);
        Assert.Equal(2, view.currentPageIndex);
        EngineLoop.Run(5);

        drag.position = new Vector2(650, 0);
        view.OnBeginDrag(drag);
        view.scrollRect.horizontalNormalizedPosition = 0.52f;
        EngineLoop.Run(30);
        view.OnEndDrag(drag);
        EngineLoop.Run(150);
        Assert.Equal(5, view.currentPageIndex);
        Assert.Equal(5 / 9f, view.scrollRect.horizontalNormalizedPosition, 3);
    }

    // An empty stage list shows no page and returns.
    [Fact]
    public void AnEmptyStageListShowsNoPage()
    {
        PageView view = Pages(0);
        Assert.Equal(0, view.scrollRect.content.childCount);
        Assert.Equal(0f, view.scrollRect.horizontalNormalizedPosition);
    }

    // On the circular level scroller the levels up to the one after the highest passed (4) are open; a
    // locked level takes no click; a click on an open one loads its scene (level + 2) and moves the base level
    // on from the player's level, where the scroller opens next time.
    [Fact]
    public void LevelClickLoadsAnUnlockedLevelOnly()
    {
        Profile("{\"maxLevel\":4,\"medals\":[{\"ID\":1,\"Medal\":4}]}");

        ScrollRect scroll = LevelScroller();
        LevelItem[] levels = scroll.content.GetComponentsInChildren<LevelItem>();
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, levels.Take(6).Select(l => l.data));
        Assert.Equal(new[] { 3, 0 }, levels.Take(2).Select(l => l.GetComponentInChildren<LevelStarts>().transform.Cast<Transform>().Count(s => s.gameObject.activeSelf)));
        Assert.Equal(new[] { true, true, true, true, true, false }, levels.Take(6).Select(l => l.GetComponent<Button>().interactable));

        levels[5].GetComponent<Button>().OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(2);
        Assert.Equal(1, LevelTypeTools.GetOrCreateLevel());
        Assert.NotEqual("8", SceneManager.GetActiveScene().name);

        levels[4].GetComponent<Button>().OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(2);
        Assert.Equal("7", SceneManager.GetActiveScene().name);
        Assert.Equal(5, LevelTypeTools.GetOrCreateLevel());
        Assert.Equal(5, quarolio.LevelSys.Instance().CurLevel);

        scroll = LevelScroller();
        Assert.Equal(VELVEREN.Data.DataConfig.ToRelativedLevel(5) / (float)(scroll.content.childCount - 1), scroll.horizontalNormalizedPosition, 3);
    }

    // The level scroller as its scene holds it, opened.
    private static ScrollRect LevelScroller()
    {
        GameObject map = new GameObject("levels");
        map.SetActive(false);
        ScrollRect scroll = map.AddComponent<ScrollRect>();
        scroll.content = Child(map, "content").AddComponent<RectTransform>();
        GameObject item = new GameObject("level");
        item.SetActive(false);
        Child(item, "icon");
        Child(item, "label");
        GameObject stars = Child(item, "stars");
        stars.AddComponent<LevelStarts>();
        for (int i = 0; i < 3; i++)
            Child(stars, "star");
        item.AddComponent<Button>();
        item.AddComponent<LevelItem>();
        ScrollCircle circle = map.AddComponent<ScrollCircle>();
        circle.maker = "LevelsMaker";
        circle.itemPrefab = item;
        map.SetActive(true);
        EngineLoop.RunFrame();
        return scroll;
    }

    private static PlayerInfo Player(int coins, params int[] owned)
    {
        PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        player.Weapons.Clear();
        player.WeaponsInUse.Clear();
        foreach (int id in owned)
            player.Weapons[id] = WeaponState.Own;
        player.Coins = coins;
        return player;
    }

    // Stage 1, with its weapon tab (the bow), opens the enter panel: play enters level 1, equips the best
    // owned bow (not the sniper) and loads level 1's scene a second later.
    [Fact]
    public void PlayOnTheStagePanelEquipsItsBestWeaponAndLoadsTheLevel()
    {
        MapView map = Map("{\"maxLevel\":1}");
        PlayerInfo player = Player(0, 1, 3);
        EnterViewPanel panel = Tap<EnterViewPanel>(map, 1);
        panel.transform.Find("btnPlay").GetComponent<Button>().onClick.Invoke();

        Assert.Equal(new[] { (int)Global.WeaponClass.Bow }, player.WeaponsInUse.Keys);
        Assert.Equal(1, player.WeaponsInUse[(int)Global.WeaponClass.Bow]);
        Assert.Equal(1, GameMenuInst.m_iChallengelID);
        EngineLoop.Run(20);
        Assert.True(map);
        EngineLoop.Run(20);
        Assert.Equal("3", SceneManager.GetActiveScene().name);
    }

    // The box of the enter panel costs its prop's coins: without them the not-enough-coin tip shows for two seconds
    // and the box button comes back; with them they are paid and stage 1's panel, showing level 1, opens level 1's
    // box, which holds no sniper (the one sniper is grade 2) and gives its coins (level 1's, once).
    [Fact]
    public void PanelBoxNeedsItsCoinsElseTheTipShows()
    {
        MapView map = Map("{\"maxLevel\":1}");
        PlayerInfo player = Player(150);
        EnterViewPanel panel = Tap<EnterViewPanel>(map, 1);
        Assert.Equal("1", panel.transform.Find("stage").GetComponent<Text>().text);
        GameObject adBox = panel.transform.Find("adBox").gameObject;
        Button box = adBox.GetComponentInChildren<Button>();

        box.onClick.Invoke();
        TipScript tip = panel.GetComponentInChildren<TipScript>();
        Assert.True(tip.gameObject.activeSelf);
        Assert.True(adBox.activeSelf);
        Assert.Equal(150, player.Coins);
        EngineLoop.Run(70);
        Assert.False(tip.gameObject.activeSelf);

        player.Coins = 250;
        box.onClick.Invoke();
        EngineLoop.Run(2);
        Assert.False(adBox.activeSelf);
        Assert.False(player.Weapons.ContainsKey(3));
        Assert.Equal(50 + 10, player.Coins);
    }

    // With level 1 passed, stage 2's dialog shows level 2; its box (paid 200 coins) gives the shotgun
    // the player lacked and the level's coins once, and play makes level 2 the level played and loads its scene
    // without paying them again.
    [Fact]
    public void EnteringAnOpenStagePaysItsBoxOnce()
    {
        MapView map = Map("{\"maxLevel\":1}");
        PlayerInfo player = Player(300);
        EnterView view = Tap<EnterView>(map, 2);

        view.transform.Find("adBox/btnAD").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2);
        Assert.Equal(WeaponState.Own, player.Weapons[4]);
        Assert.Equal(100 + 15, player.Coins);

        view.transform.Find("btnPlay").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(10);
        Assert.Equal(2, LevelSys.Instance().CurLevel);
        Assert.Equal(2, GameMenuInst.m_iChallengelID);
        Assert.Equal("4", SceneManager.GetActiveScene().name);
        Assert.Equal(115, player.Coins);
    }

    // A stage past the one after the highest passed stays locked: play enters nothing.
    [Fact]
    public void ALockedStageIsNotEntered()
    {
        MapView map = Map("{\"maxLevel\":0}");
        EnterView view = Tap<EnterView>(map, 2);

        view.transform.Find("btnPlay").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(10);
        Assert.Equal(1, LevelSys.Instance().CurLevel);
        Assert.True(map);
        Assert.True(view.transform.Find("play").gameObject.activeSelf);
    }

    // The level entry button enters only the levels it lists, each with its coin reward, as the level played; any
    // other label (a harmless mistake) loads nothing.
    [Fact]
    public void LevelEntryLoadsOnlyListedLevels()
    {
        new GameObject("scenes").AddComponent<SceneMgr>();
        GameEnterCtrl ctrl = new GameObject("enter").AddComponent<GameEnterCtrl>();
        ctrl.curLevel = Child(ctrl.gameObject, "level").AddComponent<Text>();

        ctrl.curLevel.text = "15";
        ctrl.OnEnter();
        Assert.False(PlayerPrefs.HasKey("LoadingLevel"));
        Assert.Equal(1, LevelSys.Instance().CurLevel);

        ctrl.curLevel.text = "10";
        ctrl.OnEnter();
        Assert.Equal(400, PlayerData.Instance.rewardCoin);
        Assert.Equal(10f, PlayerPrefs.GetFloat("LoadingLevel"));
        Assert.Equal(10, LevelSys.Instance().CurLevel);
    }

    // The challenge list placed in its scene shows the mode's stages a page of three places at a time (the
    // third empty); a pick of stage 2 records its chapter, makes level 2 the level the battle plays and goes on to
    // the main scene.
    [Fact]
    public void ChallengeListPickMakesItsLevelTheOnePlayed()
    {
        Profile("{\"maxLevel\":1}");
        Resources.Load<PickIndexView>("UI/PickIndexView").indexText = new GameObject("index").AddComponent<Text>();
        GameObject list = new GameObject("challenges");
        list.SetActive(false);
        list.AddComponent<ChallengeView>();
        GameObject pages = Child(list, "pages");
        ScrollRect scroll = pages.AddComponent<ScrollRect>();
        scroll.content = Child(pages, "content").AddComponent<RectTransform>();
        GameObject cell = new GameObject("page");
        cell.SetActive(false);
        ChallengePage page = cell.AddComponent<ChallengePage>();
        Set(page, "Content", Child(cell, "items").transform);
        Set(page, "ItemPrefab", ChallengeItemPrefab());
        PageView view = pages.AddComponent<PageView>();
        view.scrollRect = scroll;
        view.cellPrefab = page;
        list.SetActive(true);
        EngineLoop.Run(2);

        ChallengeItem[] items = scroll.content.GetComponentsInChildren<ChallengeItem>(true);
        Assert.Equal(new[] { true, true, false }, items.Select(i => i.gameObject.activeSelf));
        items[1].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, ChallengeManager.instance.ChallengeInfos[(int)GameMode.DEFAULT].Charpterid);
        Assert.Equal(2, LevelSys.Instance().CurLevel);
        Assert.Equal("2", SceneManager.GetActiveScene().name);
    }
}
