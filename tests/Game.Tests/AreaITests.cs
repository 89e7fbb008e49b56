using System.IO;
using System.Linq;
using System.Reflection;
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

    // Job 14: the map lays ten stages out in pages at the places of its two page layouts (four a page), each a
    // challenge item, a road leading on from all but the last page; paging to the third eases the scroll there,
    // and a click on a stage makes it the current challenge and hands it on.
    [Fact]
    public void MapLaysTenStagesOutInPagesAndPagesToTheThird()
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
        challenge.btn = Child(itemPrefab, "btn").AddComponent<Button>();
        challenge.Medal = Child(itemPrefab, "Medal").AddComponent<Image>();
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

        pages.PageTo(2);
        EngineLoop.Run(150);
        Assert.Equal(2 / 3f, scroll.horizontalNormalizedPosition, 3);

        shown[2].GetComponentInChildren<ChallengeItem>().GetComponent<Button>().onClick.Invoke();
        Assert.NotNull(chosen);
        Assert.Equal(chosen.stageID, Global._CurChallengeData.challengeID);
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
        Assert.Equal(0.5f, view.scrollRect.horizontalNormalizedPosition, 3);
    }

    // Job 14: on the circular level scroller a locked level takes no click; a click on an unlocked one
    // loads its scene (level + 2) and moves the base level on from the player's level.
    [Fact]
    public void LevelClickLoadsAnUnlockedLevelOnly()
    {
        Directory.CreateDirectory(dataDir);
        File.WriteAllText(Path.Combine(dataDir, "localuser.json"), "{\"maxLevel\":1,\"medals\":[{\"ID\":1,\"Medal\":4}]}");
        StartData();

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
        Assert.Equal(new[] { 1, 2, 3 }, levels.Take(3).Select(l => l.data));
        Assert.Equal(new[] { 3, 0 }, levels.Take(2).Select(l => l.GetComponentInChildren<LevelStarts>().transform.Cast<Transform>().Count(s => s.gameObject.activeSelf)));

        levels[2].GetComponent<Button>().OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(2);
        Assert.Equal(1, LevelTypeTools.GetOrCreateLevel());
        Assert.NotEqual("3", SceneManager.GetActiveScene().name);

        levels[0].GetComponent<Button>().OnPointerClick(new PointerEventData(null));
        EngineLoop.Run(2);
        Assert.Equal("3", SceneManager.GetActiveScene().name);
        Assert.Equal(2, LevelTypeTools.GetOrCreateLevel());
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
        panel.mChallengeID = 5;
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
        panel.OnClickEnter();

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
        MethodInfo onClickAd = typeof(EnterViewPanel).GetMethod("OnClickAd", BindingFlags.Instance | BindingFlags.NonPublic);
        GameObject adBox = panel.transform.Find("adBox").gameObject;

        onClickAd.Invoke(panel, null);
        TipScript tip = panel.GetComponentInChildren<TipScript>();
        Assert.True(tip.gameObject.activeSelf);
        Assert.True(adBox.activeSelf);
        Assert.Equal(150, player.Coins);
        EngineLoop.Run(70);
        Assert.False(tip.gameObject.activeSelf);

        player.Coins = 250;
        int gameCoin = MapManager._gameCoin;
        onClickAd.Invoke(panel, null);
        EngineLoop.Run(2);
        Assert.False(adBox.activeSelf);
        Assert.Equal(50 + 2 * LevelSys.Instance().GetLevelDefineById(5).coinsStar1, player.Coins);
        Assert.Equal(gameCoin + 200, MapManager._gameCoin);
    }

    // The level entry button loads only the levels it lists, each with its coin reward; any other label
    // (a harmless mistake) loads nothing.
    [Fact]
    public void LevelEntryLoadsOnlyListedLevels()
    {
        GameEnterCtrl ctrl = new GameObject("enter").AddComponent<GameEnterCtrl>();
        ctrl.curLevel = Child(ctrl.gameObject, "level").AddComponent<Text>();
        SceneMgr scenes = new GameObject("scenes").AddComponent<SceneMgr>();
        ctrl.loadScene = scenes.LoadScene;

        ctrl.curLevel.text = "15";
        ctrl.OnEnter();
        Assert.False(PlayerPrefs.HasKey("LoadingLevel"));

        ctrl.curLevel.text = "10";
        ctrl.OnEnter();
        Assert.Equal(400, PlayerData.Instance.rewardCoin);
        Assert.Equal(10f, PlayerPrefs.GetFloat("LoadingLevel"));
    }
}
