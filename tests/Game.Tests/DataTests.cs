using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ixdato;
using quarolio;
using quarolio.data;
using UnityEngine;
using VELVEREN;
using VELVEREN.Data;
using VELVEREN.Loader;
using Xunit;

// Config tables, CSV tables, player data and saving, versions and loading.
public class DataTests : EngineTest
{
    private readonly string resourcesPath = EngineLoop.ResourcesPath;

    public override void Dispose()
    {
        EngineLoop.ResourcesPath = resourcesPath;
        base.Dispose();
    }

    private static void Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    // The boot reads the table file, which answers lookups, and takes the shooting settings from its game config.
    [Fact]
    public void TablesReadAtTheBootAnswerLookups()
    {
        StartData();

        TableData tables = DataManager.Instance.csvData;
        Assert.Equal("Hunting Bow", tables.GetWeaponByid(1).name);
        Assert.Equal(new List<float> { 0.1f, -0.2f, 0.4f }, tables.GetWeaponByid(1).weaponPos);
        Assert.Equal(3, tables.GetLevelByID(3).ID);
        WeaponDefine fallback = new WeaponDefine();
        Assert.Same(fallback, tables.GetWeaponByid(99, fallback));
        Assert.Null(tables.GetWeaponByid(99));
        GamePredata predata = GamePredata.Instance;
        Assert.Equal(-30f, predata.CameraHorizontalFreeRange.Min);
        Assert.Equal(new Vector3(0, 0, 10), predata.CrosshairTrans.position);
        Assert.Equal(8, predata.ShotgunShrapnels);
    }

    // The lookups other areas use: rows by type and id, dungeon maps, levels.
    [Fact]
    public void TableConsumersReadTheLoadedRows()
    {
        Assert.Equal(200, DBManager.Instance.GetConfigById<DungonKindsDefine>(1).fixedGoldAward);
        Assert.False(DBManager.Instance.TryGetDefine(42, out WeaponDefine missing));
        Assert.Null(missing);
        Assert.Equal(new[] { 3001, 3002, 3003 }, DBManager.Instance.GetDungonInfoList(1).Select(c => c.ID));
        Assert.Null(DBManager.Instance.GetDungonInfoList(9));
        Assert.Equal(15, LevelSys.Instance().GetLevelDefineById(2).coinsStar1);
    }

    // A file that is not a table file of this version is refused, not half read.
    [Fact]
    public void TableFileWithWrongTagOrVersionIsRefused()
    {
        string dir = Path.Combine(dataDir, "res");
        Directory.CreateDirectory(Path.Combine(dir, "Config"));
        File.WriteAllBytes(Path.Combine(dir, "Config", "Other.bytes"), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
        byte[] oldVersion = System.Text.Encoding.ASCII.GetBytes("TABTOY").Concat(BitConverter.GetBytes(1)).ToArray();
        File.WriteAllBytes(Path.Combine(dir, "Config", "Old.bytes"), oldVersion);
        EngineLoop.ResourcesPath = dir;

        Assert.Null(DataManager.LoadDataByFile("Config/Other"));
        Assert.Null(DataManager.LoadDataByFile("Config/Old"));
        Assert.Null(DataManager.LoadDataByFile("Config/Missing"));
    }

    // CSV rows written by CSVHelper read back keyed by id, with every cell type.
    [Fact]
    public void CsvTableRoundTripsThroughTheFile()
    {
        RoomBuid room = new RoomBuid
        {
            id = 7, templateNum = 2, complexName = "hall", roomID = 3, monsterIDs = new[] { 4, 5 },
            prefabNames = new[] { "door", "wall" }, prefabPos = new[] { new Vector3(1, 2, 3), new Vector3(-1, 0, 0.5f) },
        };
        CSVHelper.WriteCSV("rooms", CSVHelper.GetCSVContent(new Dictionary<int, RoomBuid> { { 7, room } }));

        Dictionary<int, RoomBuid> rooms = CSVHelper.GetTableData<RoomBuid>(CSVHelper.ReadCSV("rooms"));

        RoomBuid read = rooms[7];
        Assert.Equal("hall", read.complexName);
        Assert.Equal(new[] { 4, 5 }, read.monsterIDs);
        Assert.Equal(new[] { "door", "wall" }, read.prefabNames);
        Assert.Equal(new Vector3(-1, 0, 0.5f), read.prefabPos[1]);
        Assert.Null(read.prefabScales);
        Assert.Null(read.block);
    }

    // Empty cells read as 0 / false / null; currency cells become a dictionary by currency type.
    [Fact]
    public void CsvCellRules()
    {
        Dictionary<int, RoomBuid> rooms = CSVHelper.GetTableData<RoomBuid>("id|roomID|monsterIDs\nid|room|monsters\n1||\n2|9|3&4\n");
        Assert.Equal(0, rooms[1].roomID);
        Assert.Null(rooms[1].monsterIDs);
        Assert.Equal(new[] { 3, 4 }, rooms[2].monsterIDs);
        Assert.False(CSVHelper.GetBool(""));
        Assert.Equal(1.5f, CSVHelper.GetFloat("1.5"));

        Dictionary<int, Currency> currencies = Currency.GetCurrencyDict("0:100&2:5");
        Assert.Equal(100, currencies[(int)Global.CurrencyType.Coin].value);
        Assert.Equal(Global.CurrencyType.Diamond, currencies[2].type);
        Assert.Empty(Currency.GetCurrencyDict(""));
    }

    // The current player is saved in PlayerPrefs and read back in a fresh run.
    [Fact]
    public void PlayerSavedThenLoadedInAFreshRunKeepsCoinsAndWeapons()
    {
        PlayerInfo player = new PlayerManager().GetCurPlayer();
        Assert.Equal(0, player.Coins);
        PlayerManager manager = new PlayerManager();
        manager.GetCurPlayer().Coins = 500;
        manager.GetCurPlayer().Weapons[2] = WeaponState.Own;
        manager.GetCurPlayer().Guide = Guide.FingerEnter;
        manager.Save();

        EngineLoop.Reset();
        EngineLoop.DataPath = dataDir;
        PlayerInfo loaded = new PlayerManager().GetCurPlayer();

        Assert.Equal(500, loaded.Coins);
        Assert.Equal(WeaponState.Own, loaded.Weapons[2]);
        Assert.Equal(Guide.FingerEnter, loaded.Guide);
        Assert.Equal(manager.GetCurPlayer(), loaded);
        Assert.Contains("\"coins\": 500", loaded.ToString());
    }

    // The save string: default fields are not written, so an empty player is an empty string.
    [Fact]
    public void PlayerDataStringForm()
    {
        PlayerData empty = new PlayerData { Info = new PlayerInfo() };
        Assert.Equal("", empty.ToString());
        PlayerData data = new PlayerData { Info = new PlayerInfo { Hp = 3, TodayTime = "2024-01-01" } };
        data.Info.GuideLVs.Add(4);

        PlayerData parsed = PlayerData.ParseFrom(data.ToString());

        Assert.Equal(data.Info, parsed.Info);
        Assert.Equal(new[] { 4 }, parsed.Info.GuideLVs);
    }

    private static PlayerProxy BootData()
    {
        DataCore core = StartData();
        Assert.True(core.DataReady);
        return core.getNetworkProxy<PlayerProxy>();
    }

    // The data proxies boot, then a profile is created for a shooting, saved and medals read.
    [Fact]
    public void PlayerProxyCreatesAProfileSavesItAndReadsMedals()
    {
        Write(Path.Combine(dataDir, "localuser.json"),
            "{\"arm\":3,\"maxLevel\":4,\"medals\":[{\"ID\":2,\"Medal\":4}]}");
        PlayerProxy proxy = BootData();
        Assert.Same(proxy, PlayerProxy.Instance);

        proxy.create(3, 1, 1, 3, 1, Hand.RightHand, GameMode.Play, GameType.ActualCombat, 5);
        Assert.Equal(35, proxy.param.Arm.attack);
        Assert.Equal(5, BulletUI.Instance.shells);
        Assert.Equal(1, proxy.shootParam.fieldId);
        Assert.Equal(GameType.ActualCombat, proxy.shootParam.gameType);
        Assert.Equal(5, EnvironmentManager.Instance.dungonCellIndex);

        proxy.changeParam(GameType.ActualCombat);
        Gun gun = BulletMaster.Instance.chooseGun(true, 0);
        Assert.Equal(3, gun.param.weaponId);
        Assert.Equal("env_wind", gun.field.sound);

        Assert.Equal(ShootPhase.Gold, proxy.getMedal(2));
        Assert.Equal(ShootPhase.None, proxy.getMedal(1));

        bool saved = false;
        proxy.maxlevel = 6;
        proxy.asyncSave(() => saved = true);
        Assert.False(saved);
        EngineLoop.RunFrame();
        Assert.True(saved);
        Assert.Equal(6, new LocalIOManager().readUserData().maxLevel);
    }

    // Left-hand control is forced off and saved at every start; story mode keeps the guns as they are.
    [Fact]
    public void DataBootRulesForSettingsAndStoryMode()
    {
        PlayerPrefs.SetInt("setting.control_left_hand", 1);
        PlayerProxy proxy = BootData();
        Assert.Equal(0, PlayerPrefs.GetInt("setting.control_left_hand", 1));

        proxy.create(1, 1, 1, 1, 1, Hand.RightHand, GameMode.Play, GameType.Story);
        proxy.changeParam(GameType.Story);
        Assert.Null(BulletMaster.Instance.chooseGun(false, 0).param);
    }

    // A config version file newer than the current version is taken, an older one refused.
    [Fact]
    public void ConfigVersionNewerIsTakenOlderIsRefused()
    {
        string versionFile = Path.Combine(dataDir, "config", "ConfigBase", "version.txt");
        ConfigBase.curVersion = 3;
        Write(versionFile, "4\n");
        Assert.True(new ConfigBase().loadFromConfig());
        Assert.Equal(4, ConfigBase.curVersion);

        Write(versionFile, "2\n");
        Assert.Null(DataCore.Instance.getConfigProxy<ConfigBase>(DataSource.FromLocal));
        Assert.Equal(4, ConfigBase.curVersion);
        Assert.Null(DataCore.Instance.getConfigProxy<ConfigBase>(DataSource.FromBoth));

        File.Delete(versionFile);
        Assert.NotNull(DataCore.Instance.getConfigProxy<ConfigBase>(DataSource.FromNetwork));
    }

    // A downloaded bundle version newer than the local one stops the data from loading until updated.
    [Fact]
    public void NewerBundleVersionHoldsBackDataLoading()
    {
        Write(Path.Combine(dataDir, "localcache", "ab_cfgs", "default.cfg"), "{\"YOUR_AB_VERSION_KEY\": 2}");
        Assert.Throws<Exception>(() => new ABVersion().overWriteCfg());
        ABVersion version = new ABVersion();
        Assert.Equal(ABVersion.ReadVerState.NeedUpdate, version.LogicNeedUpdate());
        version.overWriteCfg();
        Assert.True(File.Exists(Path.Combine(dataDir, "localcache", "ab_cfgs", "gen.0.cfg")));

        DataCore core = StartData();
        Assert.False(core.DataReady);
    }

    // A downloaded hotfix newer than the one applied is applied at the data start (its cfg taken, the shipped
    // bundles kept), and the data then becomes ready; the next start finds it applied.
    [Fact]
    public void NewerHotfixIsAppliedAndTheDataBecomesReady()
    {
        Write(Path.Combine(dataDir, "hotfix.ver"), "3");
        Write(Path.Combine(dataDir, "localcache", "ab_cfgs", "default.cfg"), "{\"YOUR_AB_VERSION_KEY\": 0}");
        DataCore core = StartData();

        Assert.Equal("HotfixVersion.Format1", HotfixManager.Instance.hotfixVersionFormat);
        Assert.Equal(3, PlayerPrefs.GetInt("hotfix.ver"));
        Assert.True(File.Exists(Path.Combine(dataDir, "localcache", "ab_cfgs", "gen.0.cfg")));
        Assert.True(core.DataReady);
        Assert.Equal(ABVersion.ReadVerState.Latest, new HotfixVersion().LogicNeedUpdate());
    }

    // Resources and scenes load through the loader, with its cache.
    [Fact]
    public void ResourceLoaderLoadsAssetsAndScenes()
    {
        ResLoaderMgr loader = ResLoaderMgr.Instance;
        TextAsset table = loader.Load("tables", "Config/TableData", ResCacheMode.Cache) as TextAsset;
        Assert.Equal((byte)'T', table.bytes[0]);
        Assert.Same(table, loader.Load("tables", "Config/TableData", ResCacheMode.Cache));

        UnityEngine.Object loaded = null;
        loader.LoadAsync("arrow", "arrow/arrow_01", ResCacheMode.Tmp, null, (obj, asset, file) => loaded = obj);
        string sceneDone = null, sceneLoaded = null;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => sceneLoaded = scene.name;
        loader.LoadSceneAsync("Battle", ResCacheMode.None, null, name => sceneDone = name);
        EngineLoop.Run(3);

        Assert.Equal("arrow_01", loaded.name);
        Assert.Equal("Battle", sceneDone);
        Assert.Equal("Battle", sceneLoaded);

        LocalUser user = (LocalUser)VELVEREN.Test.StreamComposer.Compose("LocalUser.json",
            new MemoryStream(System.Text.Encoding.UTF8.GetBytes("{\"maxLevel\":9}")));
        Assert.Equal(9, user.maxLevel);
        Assert.NotNull(new CachedManager().loadAsset("bundle", "arrow/arrow_01"));
    }
}
