using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using quarolio;
using quarolio.data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameServer;
using Xunit;

// Challenge mode, the dungeon map and progress, the dungeon screens.
public class ChallengeAndDungeonTests : EngineTest
{
    private readonly List<string> sceneNames = EngineLoop.SceneNames;

    public ChallengeAndDungeonTests()
    {
        FreshManagers();
    }

    // The game's managers are static: each start begins from a fresh player and fresh tables.
    private static void FreshManagers()
    {
        foreach (Type t in new[] { typeof(DataManager), typeof(DungonManager), typeof(DungonLevelManager), typeof(ChallengeManager), typeof(GameWrapperData), typeof(DEventSys) })
            typeof(Singleton<>).MakeGenericType(t).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(ChallengeManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public override void Dispose()
    {
        base.Dispose();
        EngineLoop.SceneNames = sceneNames;
    }

    private static PlayerInfo Player => DataManager.Manager<PlayerManager>().GetCurPlayer();

    private static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    private static GameObject ChildObject(GameObject parent, string name) => Child<RectTransform>(parent, name).gameObject;

    // The kind-5 dungeon of the shipped tables is built with its entry cell at a far end.
    [Fact]
    public void BuildingTheLayerFiveDungeonLinksTheEntryCellToAnEndCell()
    {
        Player.PlayerDungon.MapID = 5;

        Assert.True(DungonManager.Instance.BuildDungon(false));

        Dictionary<int, DungonCell> map = DungonManager.Instance.GetDungonDict();
        DungonCell born = map[29];
        Assert.Equal(DungonManager.DungonType.Born, born.dungonType);
        Assert.Equal(DungonManager.DungonCellState.Stand, born.state);
        int end = Assert.Single(born.linkCellIndex);
        Assert.Equal(5006, end);
        Assert.True(map[end].IsEndPoint());
        Assert.Equal(4f, map[end].pos.z);
        // The first layer's cells are battles of the kind's type, open to attack.
        Assert.All(map.Values.Where(c => c.pos.z == 0), c =>
        {
            Assert.Equal(DungonManager.DungonType.Sniper, c.dungonType);
            Assert.Equal(DungonManager.DungonCellState.Select, c.state);
            Assert.InRange(c.levelID, 1, 10);
        });
    }

    // A new player (no dungeon yet) opening the dungeon screen gets a map of the first kind, saved as theirs.
    [Fact]
    public void ANewPlayerOpeningTheDungeonGetsTheFirstKind()
    {
        Assert.Equal(0, Player.PlayerDungon.MapID);
        MakeDungonScreen();
        EngineLoop.RunFrame();
        Assert.Equal(1, Player.PlayerDungon.MapID);
        Assert.Equal(4, DungonManager.Instance.GetDungonDict().Count);
    }

    // A kind the tables lack builds nothing, and the dungeon screen leaves it; when
    // the period is over the timer builds the map anew, without the cells passed before, and the
    // opening-time countdown starts its 48 hours again.
    [Fact]
    public void AnUnknownKindIsRefusedAndAnExpiredPeriodRefreshesTheMap()
    {
        EngineLoop.SceneNames = new List<string> { "Boot", "main", "Game" };
        Player.PlayerDungon.MapID = 99;
        Assert.False(DungonManager.Instance.BuildDungon(false));
        MakeDungonScreen();
        EngineLoop.RunFrame();
        Assert.Null(DungonManager.Instance.GetDungonDict());
        Assert.Equal("main", SceneManager.GetActiveScene().name);

        Player.PlayerDungon.MapID = 5;
        Player.PlayerDungon.PassDungon.Add(5001);
        Player.PlayerDungon.CurPrizeTalentTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 49 * 3600;
        GameObject timer = new GameObject("DungonTimer");
        GameObject bg = Child<Image>(timer, "timebg").gameObject;
        Text label = Child<Text>(ChildObject(bg, "DungonTime"), "DungonLefttimeLabel");
        timer.AddComponent<DungonOpenTimeController>();
        EngineLoop.RunFrame();
        Assert.Contains(label.text, new[] { "48:00:00", "47:59:59" });
        Assert.Equal(8, DungonManager.Instance.GetDungonDict().Count);
        Assert.Equal(DungonManager.DungonCellState.Select, DungonManager.Instance.GetDungonDict()[5001].state);
        Assert.Empty(Player.PlayerDungon.PassDungon);
    }

    // The game's start makes the common and practice challenge tables from the achievements
    // (highest level first, no level 0, the larger of two targets), and the challenge list's stages
    // take the targets of their level; a level without a challenge file is a common one.
    [Fact]
    public void TheGameStartBuildsTheChallengeTablesAndTheListReadsThem()
    {
        using (BackendServer server = new BackendServer())
        {
            UrlManager.BaseUrl = server.BaseUrl;
            Program.BootScene();
            EngineLoop.Run(30);
        }
        ChallengeManager manager = ChallengeManager.instance;

        Assert.Equal(new[] { 4, 3, 1 }, manager.commonChallengeData.Keys);
        Assert.Equal(800, manager.commonChallengeData[3].contants[13001]);
        Assert.Equal(60, manager.commonChallengeData[1].contants[13004]);
        List<StageWrapperData> stages = DataManager.Instance.gameWrapperData.DefaultGameDataList;
        Assert.Equal(2000, stages[0].challengeData.contants[13007]);
        Assert.Equal(20, stages[1].challengeData.contants[13006]);
        Assert.Equal(new[] { "START_COMMON", "S_PLAY_SP" }, manager.GetChallengeFileData(99));
    }

    // A challenge item shows its stage and a click enters the level.
    [Fact]
    public void ClickingAChallengeItemEntersTheLevel()
    {
        EngineLoop.SceneNames = new List<string> { "Boot", "main", "Game" };
        StageWrapperData stage = DataManager.Instance.gameWrapperData.DefaultGameDataList[0];
        GameObject go = new GameObject("ChallengeItem");
        go.SetActive(false);
        go.AddComponent<Button>();
        ChallengeItem item = go.AddComponent<ChallengeItem>();
        foreach (string name in new[] { "go_Common", "go_Time", "go_Crown", "go_Gun" })
            typeof(ChallengeItem).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(item, ChildObject(go, name));
        foreach (string name in new[] { "gun_normal", "gun_gray" })
            typeof(ChallengeItem).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(item, Child<Image>(go, name).gameObject);
        foreach (string name in new[] { "bg_Common", "levelInfoImg" })
            typeof(ChallengeItem).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(item, Child<Image>(go, name));
        item.btn = Child<Button>(go, "btn");
        item.Medal = Child<Image>(go, "Medal");
        go.SetActive(true);
        EngineLoop.RunFrame();

        item.ConfigureCellData(stage, null);
        Assert.True(go.transform.Find("go_Gun").gameObject.activeSelf);
        Assert.True(go.transform.Find("levelInfoImg").gameObject.activeSelf);

        go.GetComponent<Button>().onClick.Invoke();

        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    // The dungeon screen with its cells, made as the scene and prefabs would.
    private DungonController MakeDungonScreen()
    {
        new GameObject("SceneRoot").AddComponent<SceneRoot>();

        DungonCellController cellPrefab = Resources.Load<DungonCellController>("UI/DungonCell");
        GameObject cellGo = cellPrefab.gameObject;
        if (cellPrefab.openBtn == null)
            MakePrefabs(cellPrefab);
        return MakeScreen(cellGo);
    }

    private void MakePrefabs(DungonCellController cellPrefab)
    {
        GameObject cellGo = cellPrefab.gameObject;
        cellGo.SetActive(false);
        cellGo.AddComponent<RectTransform>();
        cellPrefab.openBtn = Child<Button>(cellGo, "openBtn");
        cellPrefab.floorBg = Child<Image>(cellGo, "floorBg");
        cellPrefab.floorBg_Black = ChildObject(cellGo, "floorBg_Black");
        cellPrefab.focusEffect = ChildObject(cellGo, "focusEffect");
        cellPrefab.selectEffect = ChildObject(cellGo, "selectEffect");
        cellPrefab.standEffect = ChildObject(cellGo, "standEffect");
        cellPrefab.kindIcons = Enumerable.Range(0, 6).Select(i => Child<Image>(cellGo, "kind" + i)).ToArray();
        cellPrefab.kindIcons_gray = Enumerable.Range(0, 6).Select(i => Child<Image>(cellGo, "kindGray" + i)).ToArray();
        cellGo.SetActive(true);

        GameObject ownGun = Resources.Load<GameObject>("UI/DungonOwnWeaponItem");
        DungonOwnWeaponItemCtrl gunCtrl = ownGun.AddComponent<DungonOwnWeaponItemCtrl>();
        foreach (string name in new[] { "weaponIcon", "weaponLevel" })
            typeof(DungonOwnWeaponItemCtrl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gunCtrl, Child<Image>(ownGun, name));
        foreach (string name in new[] { "weaponName", "bulletCount" })
            typeof(DungonOwnWeaponItemCtrl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gunCtrl, Child<Text>(ownGun, name));
        MakeEnterPanelPrefab();
    }

    private DungonController MakeScreen(GameObject cellGo)
    {
        GameObject screen = new GameObject("DungonScreen");
        screen.SetActive(false);
        screen.AddComponent<RectTransform>().sizeDelta = new Vector2(640, 1136);
        DungonController map = screen.AddComponent<DungonController>();
        map.passLvPanel = ChildObject(screen, "passLvPanel");
        map.tips = ChildObject(screen, "tips");
        map.gunParent = Child<RectTransform>(screen, "gunParent");
        map.expiredTime = Child<Text>(screen, "expiredTime");
        map.prefab = cellGo;
        map.cellParent = Child<RectTransform>(screen, "cellParent");
        map.boxCanvas = ChildObject(screen, "boxCanvas");
        map.openAwardBoxBtn = Child<Button>(screen, "openAwardBoxBtn");
        map.awardParent = ChildObject(screen, "awardParent").transform;
        for (int i = 0; i < 2; i++)
        {
            DungonAwardItemCtrl award = Child<DungonAwardItemCtrl>(map.awardParent.gameObject, "award" + i);
            award.goldIcon = ChildObject(award.gameObject, "gold");
            award.talentIcon = ChildObject(award.gameObject, "talent");
            award.amount = Child<Text>(award.gameObject, "amount");
        }
        map.leftBtn = Child<Button>(screen, "leftBtn");
        map.rightBtn = Child<Button>(screen, "rightBtn");
        map.scrollSpeed = 1400f;
        map.boxIcon_close = ChildObject(screen, "boxIcon_close");
        map.boxIcon_open = ChildObject(screen, "boxIcon_open");
        foreach (string name in new[] { "textGolds", "textTalentPoint" })
            typeof(DungonController).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(map, Child<Text>(screen, name));
        screen.SetActive(true);
        EngineLoop.RunFrame();
        return map;
    }

    // The level enter panel prefab, set up as the editor would.
    private static DungonLevelEnterPanel MakeEnterPanelPrefab()
    {
        DungonLevelEnterPanel panel = Resources.Load<DungonLevelEnterPanel>("UI/DungonLevelEnterPanel");
        panel.textTargetScore = new GameObject("score").AddComponent<Text>();
        panel.btnEnter = new GameObject("enter").AddComponent<Button>();
        panel.btnClose = new GameObject("close").AddComponent<Button>();
        panel.weaponShow = new GameObject("weapon").AddComponent<Image>();
        GameObject reward = new GameObject("reward_type");
        reward.AddComponent<RectTransform>();
        reward.AddComponent<Image>();
        Child<Text>(reward, "count");
        typeof(DungonLevelEnterPanel).GetField("goRewardItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, reward);
        Animation ani = new GameObject("ani").AddComponent<Animation>();
        ani.AddClip(new AnimationClip { length = 0.5f }, "dungon_in_ani");
        typeof(DungonLevelEnterPanel).GetField("mAni", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, ani);
        return panel;
    }

    // The map screen shows the dungeon; tapping an open battle cell (level 5) opens its enter panel,
    // and entering plays the cell's level, after a level 1 played before. The level tool in its
    // battle saves the camera into level 5's row and exports it.
    [Fact]
    public void TappingAnOpenBattleCellOpensItsPanelAndEnteringLoadsTheLevel()
    {
        EngineLoop.SceneNames = new List<string> { "Boot", "main", "Game" };
        EnterViewPanel.OnLevelEnter(1);
        Player.PlayerDungon.MapID = 5;
        UnityEngine.Random.InitState(4);
        DungonManager.Instance.BuildDungon(false);
        DungonController map = MakeDungonScreen();

        DungonCellController[] cells = map.cellParent.GetComponentsInChildren<DungonCellController>();
        Assert.Equal(8, cells.Length);
        Assert.True(map.boxCanvas.activeSelf == false && map.openAwardBoxBtn.gameObject.activeSelf);
        DungonCellController battle = cells.First(c => c.GetCell().dungonType == DungonManager.DungonType.Sniper);
        Assert.True(battle.selectEffect.activeSelf);

        battle.openBtn.onClick.Invoke();

        DungonLevelEnterPanel panel = UnityEngine.Object.FindObjectOfType<DungonLevelEnterPanel>();
        int level = battle.GetCell().levelID;
        Assert.Equal((100 * level).ToString(), panel.textTargetScore.text);
        panel.btnEnter.onClick.Invoke();

        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(level, LevelSys.Instance().CurLevel);
        Assert.Equal(1, LevelHelper.getBaseLevel());
        Assert.Equal(battle.GetCell().infoID, DungonLevelManager.Instance.EnterCellID);

        TextFieldsAndToolsTests.Press(TextFieldsAndToolsTests.LevelTool(), "PressBtn_SaveCameraData");
        Assert.Equal(2f, DBManager.Instance.Tables.GetLevelByID(level).posY);
        Assert.NotEqual(2f, DBManager.Instance.Tables.GetLevelByID(1).posY);
        Assert.Contains(System.IO.File.ReadAllLines(System.IO.Path.Combine(Application.persistentDataPath, "Excel", "leveldefine.csv")), r => r.StartsWith(level + ","));
    }

    // A cell not open to attack, or any cell while the map is locked, opens nothing.
    [Fact]
    public void ClosedCellsAndALockedMapOpenNoPanel()
    {
        Player.PlayerDungon.MapID = 5;
        DungonManager.Instance.BuildDungon(false);
        DungonController map = MakeDungonScreen();
        DungonCellController[] cells = map.cellParent.GetComponentsInChildren<DungonCellController>();

        cells.First(c => c.GetCell().state == DungonManager.DungonCellState.Other).openBtn.onClick.Invoke();
        DungonManager.Instance.lockMap(true);
        cells.First(c => c.GetCell().dungonType == DungonManager.DungonType.Sniper).openBtn.onClick.Invoke();

        Assert.Null(UnityEngine.Object.FindObjectOfType<DungonLevelEnterPanel>());
    }

    // The weapon bar's arrows scroll it only as far as its weapons reach: a bar of fewer than six
    // weapons fits and stays in place.
    [Fact]
    public void TheArrowsLeaveAWeaponBarThatFitsInPlace()
    {
        Player.PlayerDungon.MapID = 5;
        DungonManager.Instance.BuildDungon(false);
        DungonController map = MakeDungonScreen();
        Assert.InRange(map.gunParent.childCount, 1, 5);

        map.rightBtn.onClick.Invoke();
        EngineLoop.Run(30);
        map.leftBtn.onClick.Invoke();
        EngineLoop.Run(30);

        Assert.Equal(0f, ((RectTransform)map.gunParent).anchoredPosition.x);
    }

    // The dungeon's settlement, as the battle scene holds it.
    private static DungonSettlePanel MakeSettle()
    {
        GameObject go = new GameObject("settle");
        go.SetActive(false);
        DungonSettlePanel settle = go.AddComponent<DungonSettlePanel>();
        Set(settle, "goRewardItem", ChildObject(go, "goRewardItem"));
        Set(settle, "score", Child<Text>(go, "score"));
        foreach (string name in new[] { "transWin", "tranFail" })
            Set(settle, name, ChildObject(go, name).transform);
        foreach (string name in new[] { "btnFailQuit", "mButton" })
            Set(settle, name, Child<Button>(go, name));
        go.SetActive(true);
        return settle;
    }

    // Opens the dungeon screen, taps the cell, enters its level and wins its battle: its enemies
    // all cleared (each dies on its attack), the battle ends when the player falls.
    private DungonSettlePanel WinCell(int cellID) => FightCell(cellID, true);

    // The cell's battle played: won as above, or lost to strikes 10 frames apart (the round's
    // enemy the first), the relive offer left to count down.
    private DungonSettlePanel FightCell(int cellID, bool win)
    {
        DungonController map = MakeDungonScreen();
        MakeEnterPanelPrefab();
        map.cellParent.GetComponentsInChildren<DungonCellController>().First(c => c.GetCell().infoID == cellID).openBtn.onClick.Invoke();
        UnityEngine.Object.FindObjectOfType<DungonLevelEnterPanel>().btnEnter.onClick.Invoke();
        DungonSettlePanel settle = MakeSettle();
        PracticeShootView battle = PracticeBattleTests.MakeBattle();
        // Each frame an enemy of the battle falls, until its last round ends it.
        for (int i = 0; i < 400; i++)
        {
            if (win)
                battle.mMediator.ShootHitCountChange(true);
            else if (i < 30 && i % 10 == 0)
                battle.mMediator.onPlayerBeAttack(34, false);
            EngineLoop.RunFrame();
        }
        return settle;
    }

    // Opening the dungeon with no map builds one; a won battle's settlement pays the
    // level's coins once, passes the cell (saved, counted once), opens the cell beyond and turns
    // the broken neighbour into a boss; the cells beyond are a bullet box and a gun factory. The
    // game started again keeps the passed cell, the opened one and the boss, whose win pays its
    // award (gold, talent points and the weapon drawn).
    [Fact]
    public void AWonCellPaysOpensTheWayOnAndTheBossPaysItsAward()
    {
        EngineLoop.SceneNames = new List<string> { "Boot", "main", "Game" };
        Player.PlayerDungon.MapID = 5;

        DungonSettlePanel settle = WinCell(5001);

        Dictionary<int, DungonCell> cells = DungonManager.Instance.GetDungonDict();
        Assert.Equal("100  Ax", ((Text)typeof(DungonSettlePanel).GetField("score", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(settle)).text);
        Assert.Equal(100, Player.Coins);
        Assert.Equal(DungonManager.DungonCellState.Passed, cells[5001].state);
        Assert.Equal(DungonManager.DungonCellState.Select, cells[5003].state);
        Assert.InRange(cells[5003].levelID, 1, 10);
        Assert.Equal(DungonManager.DungonType.BossSniper, cells[5002].dungonType);
        Assert.Equal(DungonManager.DungonCellState.Select, cells[5002].state);
        Assert.Equal(DungonManager.DungonCellState.Other, cells[5004].state);
        Assert.Equal(DungonManager.DungonType.Bullet, cells[5004].dungonType);
        Assert.Equal(DungonManager.DungonType.GunFactory, cells[5005].dungonType);
        PlayerInfo saved = new PlayerManager().GetCurPlayer();
        Assert.Equal(1, saved.varLong[(int)ProtoDefine.PlayerSystemInfo.PlayerInfoLong.SniperDungonPass]);
        Assert.Equal(3, saved.varLong[(int)ProtoDefine.PlayerSystemInfo.PlayerInfoLong.DungonDepth]);
        Assert.Contains(5001, saved.PlayerDungon.PassDungon);

        StartAgain();
        FreshManagers();
        WinCell(5002);

        cells = DungonManager.Instance.GetDungonDict();
        Assert.Equal(DungonManager.DungonCellState.Passed, cells[5001].state);
        Assert.Equal(DungonManager.DungonCellState.Select, cells[5003].state);
        Assert.Equal(DungonManager.DungonType.BossSniper, cells[5002].dungonType);
        Assert.Equal(100 + 100 + 300, Player.Coins);
        Assert.Equal(2, Player.TalentPoint);
        Assert.Equal(WeaponState.Own, new PlayerManager().GetCurPlayer().Weapons[4]);
    }

    // The gun factory cell taken counts one pass of the shotgun shop, saved.
    [Fact]
    public void ATakenGunFactoryCellCountsOneShopPass()
    {
        Player.PlayerDungon.MapID = 5;
        DungonManager.Instance.BuildDungon(false);
        Assert.Equal(DungonManager.DungonType.GunFactory, DungonManager.Instance.GetDungonDict()[5005].dungonType);

        DungonManager.Instance.FinishGunFactoryCell(4, 5005);

        Assert.Equal(1, new PlayerManager().GetCurPlayer().varLong[(int)ProtoDefine.PlayerSystemInfo.PlayerInfoLong.ShootgunDungonShopPass]);
    }

    // A cell's battle lost to the strikes of its round's enemies, every enemy gone with
    // the player, ends on the losing side: the cell is not passed and nothing is paid.
    [Fact]
    public void ACellLostToTheLastStrikeIsNotPassedNorPaid()
    {
        EngineLoop.SceneNames = new List<string> { "Boot", "main", "Game" };
        Player.PlayerDungon.MapID = 5;

        DungonSettlePanel settle = FightCell(5001, false);

        Assert.False(((Transform)typeof(DungonSettlePanel).GetField("transWin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(settle)).gameObject.activeSelf);
        Assert.Equal(DungonManager.DungonCellState.Select, DungonManager.Instance.GetDungonDict()[5001].state);
        Assert.Equal(0, Player.Coins);
        Assert.DoesNotContain(5001, new PlayerManager().GetCurPlayer().PlayerDungon.PassDungon);
    }
}
