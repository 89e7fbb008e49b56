using System;
using System.IO;
using System.Reflection;
using System.Threading;
using ixdato;
using quarolio;
using UnityEngine;
using UnityEngine.EventSystems;
using VELVEREN.Missing;
using VELVEREN.Util;
using Xunit;

// Localized and Arabic text, fields and environments, level-design tool, helpers.
public class TextFieldsAndToolsTests : EngineTest
{
    private readonly string resourcesPath = EngineLoop.ResourcesPath;

    public TextFieldsAndToolsTests()
    {
        DataManager.instance.StringsConfigsFileHelper = new ConfigsFileHelper("Config/Strings");
        DataManager.instance.nowLocalLanguage = DataManager.Language.English;
    }

    public override void Dispose()
    {
        EngineLoop.ResourcesPath = resourcesPath;
        DataManager.instance.StringsConfigsFileHelper = new ConfigsFileHelper("Config/Strings");
        DataManager.instance.nowLocalLanguage = DataManager.Language.English;
        RenderSettings.skybox = null;
        base.Dispose();
    }

    private static T MakeField<T>() where T : BaseField
    {
        GameObject field = new GameObject(typeof(T).Name);
        field.SetActive(false);
        GameObject light = new GameObject("mainLight");
        light.transform.SetParent(field.transform);
        light.AddComponent<Light>().color = Color.red;
        T plugin = field.AddComponent<T>();
        field.SetActive(true);
        return plugin;
    }

    private static object Field(object owner, string name, object value = null)
    {
        FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        if (value != null)
            field.SetValue(owner, value);
        return field.GetValue(owner);
    }

    // A text's Arabic column comes out shaped (contextual forms, Lam-Alef, harakat kept on their letter) and
    // right to left, digits in their own order; a text without Arabic letters is left as it is.
    [Fact]
    public void ArabicTextComesOutShapedAndRightToLeft()
    {
        string res = Path.Combine(dataDir, "Resources");
        Directory.CreateDirectory(Path.Combine(res, "Config"));
        File.WriteAllText(Path.Combine(res, "Config", "Strings.csv"),
            "id,Languages_0,IdsArabic\n1,Hello,سلام\n2,Book 12,كتاب 12\n3,Door,بَاب\n4,Shop,Shop 2\n");
        EngineLoop.ResourcesPath = res;

        Assert.Equal("\uFEE1\uFEFC\uFEB3", Global.GetLanguage(1));
        Assert.Equal("12 \uFE8F\uFE8E\uFE98\uFEDB", Global.GetLanguage(2));
        Assert.Equal("\uFE8F\uFE8E\uFE91\u064E", Global.GetLanguage(3));
        Assert.Equal("Shop 2", Global.GetLanguage(4));
    }

    // A language the table has no column for falls back to English; an unknown id gives "".
    [Fact]
    public void MissingLanguageColumnFallsBackToEnglishAndUnknownIdGivesEmpty()
    {
        DataManager.instance.nowLocalLanguage = (DataManager.Language)1;
        Assert.Equal("新武器", Global.GetLanguage(3300));
        DataManager.instance.nowLocalLanguage = (DataManager.Language)3;
        Assert.Equal("New Weapon", Global.GetLanguage(3300));
        Assert.Equal("", Global.GetLanguage(12345));
    }

    // A map's field plugin turns the scene's sun to the map's light and gives the map's shadow colour.
    [Fact]
    public void FieldPluginTurnsTheSunToItsMapLight()
    {
        Dust2Plugin dust2 = MakeField<Dust2Plugin>();
        OutFactoryPlugin outFactory = MakeField<OutFactoryPlugin>();
        EngineLoop.RunFrame();

        Assert.True(Vector3.Distance(Quaternion.Euler(46.331f, -113.71f, -79.521f) * Vector3.forward, dust2.sunDirection()) < 1e-4f);
        Assert.True(Vector3.Distance(Quaternion.Euler(51f, 4f, 66.05f) * Vector3.forward, outFactory.sunDirection()) < 1e-4f);
        Assert.True(Vector3.Distance(Quaternion.Euler(46.33f, -113.71f, -79.52f) * Vector3.forward, MakeField<FactoryPlugin>().sunDirection()) < 1e-4f);
        Assert.Equal(Color.red, dust2.sunColor());
        Assert.Equal(new Color(0.663f, 0.984f, 0.745f, 0.0549f), dust2.shadowColor());
    }

    // A loaded field's scene objects get its rule set's shader back.
    [Fact]
    public void LoadedFieldGetsItsShaderBack()
    {
        Material city = new Material(Shader.Find("Hidden/InternalErrorShader"));
        new GameObject("City").AddComponent<MeshRenderer>().sharedMaterial = city;
        new GameObject("field").AddComponent<FieldManager>().init("City.unity3d", new FieldDataDefine(), null, null, null, null);
        Assert.Equal("Mobile/Diffuse", city.shader.name);
    }

    // The level tool in a battle: the player (its eye at 1, 2, 3) and the tool, after their first
    // frame.
    internal static CameraMoveController LevelTool()
    {
        GameObject player = new GameObject("Shooter");
        player.SetActive(false);
        Shooter shooter = player.AddComponent<Shooter>();
        shooter.input = player.AddComponent<InputManager>();
        player.SetActive(true);
        CameraMoveController tool = new GameObject("tool").AddComponent<CameraMoveController>();
        EngineLoop.RunFrame();
        Set(shooter, "eyeCamera", new GameObject("eye").AddComponent<Camera>());
        shooter.GetEyeCamera().transform.position = new Vector3(1f, 2f, 3f);
        return tool;
    }

    // A button of the level tool (its OnGUI's; the stand-in's GUI reports no press).
    internal static void Press(CameraMoveController tool, string button) =>
        typeof(CameraMoveController).GetMethod(button, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, null);

    // The level tool's button that loads a physics plan (its OnGUI text, the stand-in's GUI reports no press) puts
    // the plan's body values on the scene's target of that id and keeps it within the plan's side limits; loading again
    // first puts the values the plan replaced back on the target and into its row, so loads do not stack; text that is
    // no plan reports the failure.
    [Fact]
    public void LevelToolLoadsAPhysicsPlanOntoTheTargets()
    {
        TargetData td = new GameObject("XY_1").AddComponent<TargetData>();
        td.id = 1;
        td.rigibodyMass = 2f;
        td.transform.localPosition = new Vector3(3f, 0f, 0f);
        CameraMoveController tool = LevelTool();

        Field(tool, "physicPlayShapStr", "{\"Items\":[{\"id\":1,\"leftconstraintType\":1,\"leftconstraintMinX\":-1,\"leftconstraintMaxX\":1,\"bodyMass\":3.5,\"bodyGravity\":1}]}");
        Press(tool, "PressBtn_LoadPhysicPlayData");
        Assert.Equal("加载物理方案成功", Field(tool, "mSaveResult"));
        Assert.Equal(3.5f, td.rigibodyMass);
        Assert.True(td.rigibodyUseGravity);
        Assert.Equal(new Vector3(1f, 0f, 0f), td.transform.localPosition);
        Press(tool, "PressBtn_LoadPhysicPlayData");

        Field(tool, "physicPlayShapStr", "no plan");
        Press(tool, "PressBtn_LoadPhysicPlayData");
        Assert.Equal("加载物理方案失败", Field(tool, "mSaveResult"));
        Assert.Equal(2f, DBManager.Instance.GetConfigById<TargetDataDefine>(1).bodyMass);
        Assert.Equal(2f, td.rigibodyMass);
    }

    // In a battle of level 10 (entered by its button) the tool's new-round button writes the level's round on show
    // (none: 0) with its targets; its export writes each scene target's body values under its own id, and the camera into
    // the level's row.
    [Fact]
    public void LevelToolExportsEachTargetUnderItsOwnId()
    {
        new GameObject("scenes").AddComponent<SceneMgr>();
        GameEnterCtrl enter = new GameObject("enter").AddComponent<GameEnterCtrl>();
        enter.curLevel = new GameObject("level").AddComponent<UnityEngine.UI.Text>();
        enter.curLevel.text = "10";
        enter.OnEnter();
        foreach (int id in new[] { 5, 6 })
        {
            TargetData td = new GameObject("XY_" + id).AddComponent<TargetData>();
            td.id = id;
            td.rigibodyMass = id * 10;
        }
        CameraMoveController tool = LevelTool();

        Press(tool, "PressBtn_NewRoundStart");
        Assert.Contains("10_0,5;6,,", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "Excel", "levelphysicdefine.csv")));
        Press(tool, "PressBtn_SaveTargetData");
        Press(tool, "PressBtn_SaveCameraData");

        string[] rows = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "Excel", "targetdefine.csv"));
        Assert.Contains(rows, r => r.StartsWith("5,5,") && r.Contains(",50,"));
        Assert.Contains(rows, r => r.StartsWith("6,6,") && r.Contains(",60,"));
        Assert.Equal(2f, DBManager.Instance.Tables.GetLevelByID(10).posY);
    }

    // Level switch: the next level resets the element database's target marks (bshow) to their default, -1, and
    // moves the play and its rounds to the next level.
    [Fact]
    public void NextLevelResetsTheMarksAndMovesToTheNextLevel()
    {
        State.level = 1;
        const string marked = "update db_elements.targets set bshow = bshow where bshow <> -1";
        try
        {
            Assert.True(GM.db1.ExecuteNonQuery(marked) > 0);
            new GameObject("switch").AddComponent<TempSwitchLevel>().NextLevel();

            Assert.Equal(0, GM.db1.ExecuteNonQuery(marked));
            Assert.Equal(DBManager.Instance.Tables.TargetData.Count, GM.db1.ExecuteNonQuery("update db_elements.targets set bshow = -1"));
            Assert.Equal(2, State.level);
            Assert.Equal(2, GM.db2.level);
        }
        finally
        {
            State.level = 1;
            GM.Instance.switchLevel();
        }
    }

    // The level tool reads a level's rounds and its targets' opened bodies from their table strings and writes
    // them back the same; a target in no round is in round 0.
    [Fact]
    public void LevelRoundsAndOpenedBodiesReadAndWriteBack()
    {
        var rounds = RoundTarget.GetRoundTargetDict("1,2,3;4,5");
        Assert.Equal(2, RoundTarget.GetMaxRound("1,2,3;4,5"));
        Assert.Equal(0, RoundTarget.GetMaxRound(""));
        Assert.Equal(2, RoundTarget.GetRoundByTargetID(4, rounds));
        Assert.Equal(0, RoundTarget.GetRoundByTargetID(9, rounds));
        Assert.Equal("1,2,3;4,5", RoundTarget.GetTargetDictStr(rounds));

        var opened = new System.Collections.Generic.List<string> { "7:1,2", "8:3" };
        var bodies = TargetOpenRigiBody.GetTargetRigiBodyDict(opened);
        Assert.Equal(new[] { 1, 2 }, bodies[7]);
        Assert.Equal(opened, TargetOpenRigiBody.GetTargetRigiBodyList(bodies));
        Assert.Equal(new[] { "8:3" }, TargetOpenRigiBody.GetRemoveOpenRigiBody(7, opened));
    }

    // A point inside a square is inside the polygon and outside its inverse (made from the square's corners,
    // as a closed ring or not); one far off is the other way.
    [Fact]
    public void PolygonAndItsInverseSplitThePlane()
    {
        Vector2[] square = { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 2), new Vector2(0, 2), new Vector2(0, 0) };
        Inverse_Polygon2D outside = Inverse_Polygon2D.create(square);

        Assert.True(new Polygon2D(square).PointInPolygon(new Vector2(1, 1)));
        Assert.False(outside.PointInPolygon(new Vector2(1, 1)));
        Assert.True(outside.PointInPolygon(new Vector2(5, 3)));
        Assert.False(Inverse_Polygon2D.create(square[..4]).PointInPolygon(new Vector2(0.5f, 1f)));
        Assert.False(new Polygon2D(new Vector2[0]).PointInPolygon(Vector2.zero));
        var rect = Utils.GetRectangle(Vector3.zero, Vector2.zero, new Vector2(2f, 2f));
        Assert.True(Utils.IsPointInPolygon(new Vector3(0.5f, 0.5f, 0f), rect));
        Assert.False(Utils.IsPointInPolygon(new Vector3(1.5f, 0.5f, 0f), rect));
    }

    // Only plain digit strings are whole numbers.
    [Fact]
    public void OnlyDigitStringsAreWholeNumbers()
    {
        Assert.True(RegexHelper.isWholeNumber("12"));
        Assert.False(RegexHelper.isWholeNumber("1a"));
        Assert.False(RegexHelper.isWholeNumber("-5"));
        Assert.False(RegexHelper.isWholeNumber(""));
    }

    // A currency item handed back to the pool is handed out again, for its own currency only.
    [Fact]
    public void PooledItemHandedBackIsHandedOutAgain()
    {
        ObjectPool pool = ObjectPool.GetInstance();
        GameObject first = pool.GetObj(Global.CurrencyType.Coin, "UI/CurrencyItem");
        pool.RecycleObj(Global.CurrencyType.Coin, first.AddComponent<TextItem>());
        Assert.False(first.activeSelf);

        Assert.NotSame(first, pool.GetObj(Global.CurrencyType.Diamond, "UI/CurrencyItem"));
        GameObject again = pool.GetObj(Global.CurrencyType.Coin, "UI/CurrencyItem");
        Assert.Same(first, again);
        Assert.True(again.activeSelf);
    }

    // Work run on the background thread hands its result back to the main thread's next frame; delayed work
    // waits for its time.
    [Fact]
    public void BackgroundWorkHandsItsResultBackToTheMainThread()
    {
        MonoAsyncTask main = new GameObject("tasks").AddComponent<MonoAsyncTask>();
        int mainThread = Environment.CurrentManagedThreadId, workerThread = 0, resultThread = 0;
        bool later = false;
        ManualResetEventSlim queued = new ManualResetEventSlim();
        Assert.True(AsyncTask.Instance.RunAsync(() =>
        {
            workerThread = Environment.CurrentManagedThreadId;
            main.QueueOnMainThread(() => resultThread = Environment.CurrentManagedThreadId);
            queued.Set();
        }));
        Assert.True(queued.Wait(5000));
        main.QueueOnMainThread(() => later = true, 1f);
        EngineLoop.Run(2);

        Assert.NotEqual(mainThread, workerThread);
        Assert.Equal(mainThread, resultThread);
        Assert.False(later);
        EngineLoop.Run(30);
        Assert.True(later);
    }

    // The UI listeners hand pointer events to the handlers set on them, one listener per object.
    [Fact]
    public void ListenersHandPointerEventsToTheirHandlers()
    {
        GameObject button = new GameObject("button");
        GameObject clicked = null, dragged = null;
        UIEventListener.Get(button).OnClick += go => clicked = go;
        EventListener.Get(button).onDrag += (go, data) => dragged = go;

        UIEventListener.Get(button).OnPointerClick(new PointerEventData(null));
        EventListener.Get(button).OnDrag(new PointerEventData(null));
        Assert.Same(button, clicked);
        Assert.Same(button, dragged);
        Assert.Single(button.GetComponents<UIEventListener>());
    }

    // A fade tween runs over its duration from the scene's settings, and back; a faded-out group lets touches through.
    [Fact]
    public void FadeTweenRunsOverItsDuration()
    {
        GameObject panel = new GameObject("panel");
        panel.SetActive(false);
        CanvasGroup group = panel.AddComponent<CanvasGroup>();
        TweenCanvasAlpha fade = panel.AddComponent<TweenCanvasAlpha>();
        fade.from = 0f;
        fade.to = 1f;
        fade.during = 1f;
        fade.playOnAwake = true;
        fade.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        panel.SetActive(true);

        EngineLoop.Run(15);
        Assert.InRange(group.alpha, 0.4f, 0.6f);
        EngineLoop.Run(20);
        Assert.Equal(1f, group.alpha);
        fade.PlayReverse();
        EngineLoop.Run(35);
        Assert.Equal(0f, group.alpha);
        Assert.False(group.blocksRaycasts);
    }
}
