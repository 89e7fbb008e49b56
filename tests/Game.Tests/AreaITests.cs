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

// Area I: the level map (job 14) and the level enter dialog (job 15).
public class AreaITests : EngineTest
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

    // Job 14: the map lays ten stages (1 and 2 in turn) out in pages at the places of its two page layouts (four
    // a page), each a challenge item of its own stage with its progress (level 1 passed with silver, level 2
    // open), a road leading on from all but the last page; paging to the last eases the scroll to its end, and a
    // click on a stage makes that stage the current challenge and hands it on.
    [Fact]
    public void MapLaysTenStagesOutInPagesAndPagesToTheThird()
    {
        Profile("{\"maxLevel\":1,\"medals\":[{\"ID\":1,\"Medal\":3}]}");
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

        GameObject map = new GameObject("map");
        map.SetActive(false);
        MapView view = map.AddComponent<MapView>();
        GameObject layouts = Child(map, "layouts");
        for (int p = 0; p < 2; p++)
        {
            GameObject layout = Child(layouts, "page" + p);
            for (int i = 0; i < 4; i++)
                Child(layout, "pos" + i).transform.localPosition = new Vector3(100 * i, 10 * p, 0);
        }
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
        EngineLoop.RunFrame();

        var all = DataManager.Instance.gameWrapperData.DefaultGameDataList;
        StageWrapperData chosen = null;
        view.showChallenge(Enumerable.Range(0, 10).Select(i => all[i % all.Count]).ToList(), s => chosen = s);

        MapPage[] shown = scroll.content.GetComponentsInChildren<MapPage>();
        Assert.Equal(new[] { 4, 4, 2 }, shown.Select(m => m.GetComponentsInChildren<ChallengeItem>().Length));
        Assert.Equal(new[] { true, true, false }, shown.Select(m => m.transform.Find("road").gameObject.activeSelf));
        Assert.Equal(new Vector3(100, 0, 0), shown[2].GetComponentsInChildren<ChallengeItem>()[1].transform.localPosition);
        Assert.Equal(new Vector3(300, 10, 0), shown[1].GetComponentsInChildren<ChallengeItem>()[3].transform.localPosition);
        ChallengeItem[] first = shown[0].GetComponentsInChildren<ChallengeItem>();
        Assert.Equal(new[] { true, false }, first.Take(2).Select(i => i.transform.Find("gun_normal").gameObject.activeSelf));
        Assert.Equal(new[] { true, false }, first.Take(2).Select(i => i.transform.Find("bg_Common").gameObject.activeSelf));
        Assert.Equal(new[] { true, false }, first.Take(2).Select(i => i.transform.Find("levelInfoImg").gameObject.activeSelf));
        Assert.Equal("silver", first[0].Medal.sprite.name);

        pages.PageTo(2);
        EngineLoop.Run(150);
        Assert.Equal(1f, scroll.horizontalNormalizedPosition, 3);

        shown[2].GetComponentsInChildren<ChallengeItem>()[1].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, chosen.stageID);
        Assert.Equal(2, Global._CurChallengeData.challengeID);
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

    // Job 14: on the circular level scroller the levels up to the one after the highest passed (4) are open; a
    // locked level takes no click; a click on an open one loads its scene (level + 2) and moves the base level
    // on from the player's level.
    [Fact]
    public void LevelClickLoadsAnUnlockedLevelOnly()
    {
        Profile("{\"maxLevel\":4,\"medals\":[{\"ID\":1,\"Medal\":4}]}");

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

    // The enter dialog of stage 5 as the map scene holds it, with the map's ad bet and skill chooser.
    private static EnterViewPanel EnterPanel(out StageWrapperData stage)
    {
        new GameObject("ads").AddComponent<MapScene4Ads>();
        new GameObject("skills").AddComponent<SkillChoiceView>();
        GameObject go = new GameObject("enter");
        EnterViewPanel panel = go.AddComponent<EnterViewPanel>();
        Set(panel, "StageNum", Child(go, "stage").AddComponent<Text>());
        Set(panel, "btnClose", Child(go, "btnClose").AddComponent<Button>());
        Button play = Child(go, "btnPlay").AddComponent<Button>();
        Child(play.gameObject, "label");
        Set(panel, "btnPlay", play);
        Set(panel, "play", Child(go, "play"));
        Set(panel, "loading", Child(go, "loading"));
        Set(panel, "mainAni", go.AddComponent<Animation>());
        Set(panel, "ani", Child(go, "box").AddComponent<Animation>());
        Set(panel, "btnAD", Child(Child(go, "adBox"), "btnAD").AddComponent<Button>());
        Set(panel, "weaponType", Child(Child(go, "weapon"), "icon").AddComponent<Image>());
        Set(panel, "horizontalStripe", Child(go, "stripe").AddComponent<Image>());
        Set(panel, "StageIcon", Child(go, "stageIcon"));
        Set(panel, "commonWeapon", Resources.Load<Sprite>("ui/common_weapon"));
        Set(panel, "gatlin", Resources.Load<Sprite>("ui/gatlin"));
        ((GameObject)Resources.Load("Gun/tip/NoEnough Coin")).AddComponent<TipScript>();

        stage = new StageWrapperData { stageID = 5, challengeData = DBManager.Instance.Tables.ChallengeData[0] };
        Global._CurChallengeData = new CurChallengeData(stage);
        EngineLoop.RunFrame();
        return panel;
    }

    // Job 15: entering level 5 equips the best owned weapon of each weapon tab and loads level 5 a second later.
    [Fact]
    public void EnteringLevelFiveEquipsTheBestOwnedWeaponAndLoadsIt()
    {
        PlayerInfo player = Player(0, 1, 3);
        EnterViewPanel panel = EnterPanel(out StageWrapperData stage);
        SceneMgr scenes = new GameObject("scenes").AddComponent<SceneMgr>();
        panel.showEnterView(stage, wData => scenes.LoadScene(wData.stageID));
        panel.transform.Find("btnPlay").GetComponent<Button>().onClick.Invoke();

        Assert.Equal(3, player.WeaponsInUse[(int)Global.WeaponType.Sniper]);
        Assert.False(player.WeaponsInUse.ContainsKey((int)Global.WeaponType.Shotgun));
        EngineLoop.Run(20);
        Assert.False(PlayerPrefs.HasKey("LoadingLevel"));
        EngineLoop.Run(20);
        Assert.Equal(5f, PlayerPrefs.GetFloat("LoadingLevel"));
        Assert.Equal(Global.SCENE_GAME_LOADING.ToString(), SceneManager.GetActiveScene().name);
    }

    // The box of the enter dialog costs its prop's coins: without them the not-enough-coin tip shows for two
    // seconds and the box button comes back; with them they are paid and the box (level 2) opens: it gives
    // twice the stage's coin reward.
    [Fact]
    public void BoxNeedsItsCoinsElseTheTipShows()
    {
        PlayerInfo player = Player(150, 3);
        EnterViewPanel panel = EnterPanel(out StageWrapperData stage);
        panel.showEnterView(stage, wData => { });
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
        int gameCoin = MapManager._gameCoin;
        box.onClick.Invoke();
        EngineLoop.Run(2);
        Assert.False(adBox.activeSelf);
        Assert.Equal(50 + 2 * LevelSys.Instance().GetLevelDefineById(5).coinsStar1, player.Coins);
        Assert.Equal(gameCoin + 200, MapManager._gameCoin);
    }

    // The enter dialog of the challenge map as its scene holds it, showing the stage chosen on the map.
    private static EnterView ShowEnterView(int stage, System.Action<ChallengeDataDefine> load)
    {
        new GameObject("ads").AddComponent<MapScene4Ads>();
        GameObject go = new GameObject("enterView");
        go.SetActive(false);
        EnterView view = go.AddComponent<EnterView>();
        Set(view, "StageNum", Child(go, "stage").AddComponent<Text>());
        foreach (string name in new[] { "btnPlay", "btnClose" })
            Set(view, name, Child(go, name).AddComponent<Button>());
        Set(view, "btnAD", Child(Child(go, "adBox"), "btnAD").AddComponent<Button>());
        Set(view, "play", Child(go, "play"));
        Set(view, "loading", Child(go, "loading"));
        Set(view, "mainAni", go.AddComponent<Animation>());
        Set(view, "ani", Child(go, "box").AddComponent<Animation>());
        GameObject row = Child(go, "weaponRow");
        row.AddComponent<RectTransform>();
        Child(row, "bg").AddComponent<Image>();
        Set(view, "weaponType", Child(Child(row, "weapon"), "icon").AddComponent<Image>());
        go.SetActive(true);
        EngineLoop.RunFrame();
        StageWrapperData chosen = DataManager.Instance.gameWrapperData.DefaultGameDataList[stage - 1];
        Global._CurChallengeData = new CurChallengeData(chosen);
        view.showEnterView(chosen.challengeData, load);
        return view;
    }

    // Job 15: with level 1 passed, stage 2's dialog shows level 2; its box (paid 200 coins) gives the shotgun
    // the player lacked and the level's coins once, and play enters the stage (the level its battle plays)
    // without paying them again.
    [Fact]
    public void EnteringAnOpenStagePaysItsBoxOnce()
    {
        Profile("{\"maxLevel\":1}");
        PlayerInfo player = Player(300);
        ChallengeDataDefine loaded = null;
        EnterView view = ShowEnterView(2, c => loaded = c);
        Assert.Equal("2", view.transform.Find("stage").GetComponent<Text>().text);

        view.transform.Find("adBox/btnAD").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2);
        Assert.Equal(WeaponState.Own, player.Weapons[4]);
        Assert.Equal(100 + 15, player.Coins);

        view.transform.Find("btnPlay").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(10);
        Assert.Equal(2, loaded.ID);
        Assert.Equal(2, LevelHelper.getBaseLevel());
        Assert.Equal(115, player.Coins);
    }

    // A stage past the one after the highest passed stays locked: play enters nothing.
    [Fact]
    public void ALockedStageIsNotEntered()
    {
        Profile("{\"maxLevel\":0}");
        ChallengeDataDefine loaded = null;
        EnterView view = ShowEnterView(2, c => loaded = c);

        view.transform.Find("btnPlay").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(10);
        Assert.Null(loaded);
        Assert.True(view.transform.Find("play").gameObject.activeSelf);
    }

    // The level entry button loads only the levels it lists, each with its coin reward; any other label
    // (a harmless mistake) loads nothing.
    [Fact]
    public void LevelEntryLoadsOnlyListedLevels()
    {
        new GameObject("scenes").AddComponent<SceneMgr>();
        GameEnterCtrl ctrl = new GameObject("enter").AddComponent<GameEnterCtrl>();
        ctrl.curLevel = Child(ctrl.gameObject, "level").AddComponent<Text>();

        ctrl.curLevel.text = "15";
        ctrl.OnEnter();
        Assert.False(PlayerPrefs.HasKey("LoadingLevel"));

        ctrl.curLevel.text = "10";
        ctrl.OnEnter();
        Assert.Equal(400, PlayerData.Instance.rewardCoin);
        Assert.Equal(10f, PlayerPrefs.GetFloat("LoadingLevel"));
    }
}
