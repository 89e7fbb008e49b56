using System.Linq;
using quarolio;
using quarolio.data;
using UnityEngine;
using UnityEngine.UI;
using VELVEREN.Data;
using Xunit;

// Level result screens and coin settlement screens.
public class SettlementTests : EngineTest
{
    public SettlementTests()
    {
        MoneySys.Instance.GameType = (int)GameType.GoldShoot;
    }

    public override void Dispose()
    {
        base.Dispose();
        IronSource.Agent.hasRewardedVideo = true;
    }

    private static T Make<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    private static PlayerInfo Player => DataManager.Manager<PlayerManager>().GetCurPlayer();

    private static PlayerInfo Saved => new PlayerManager().GetCurPlayer();

    private class ResultScene
    {
        public BattleResultPanel panel;
        public GameObject win, fail, dots, keys, endEffect;
        public Button next, replay, reward;
    }

    // The level result panel as its prefab holds it, on go (left for the caller to start).
    private static ResultScene BuildResult(GameObject go)
    {
        ResultScene s = new ResultScene();
        s.panel = go.AddComponent<BattleResultPanel>();
        Transform root = go.transform;
        s.win = Child(go, "Win");
        Make<Text>("Level", s.win.transform);
        s.fail = Child(go, "Fail");
        Make<Image>("Title", s.fail.transform).enabled = false;
        Make<Text>("Level", s.fail.transform);
        s.next = Make<Button>("Next", root);
        s.next.interactable = false;
        s.replay = Make<Button>("Replay", root);
        s.reward = Make<Button>("Reward", root);
        s.dots = Child(go, "Dots");
        s.keys = Make<Text>("Keys", s.dots.transform).gameObject;
        Make<Image>("Icon", s.keys.transform);
        BattleResultItem item = Make<BattleResultItem>("PosItem", root);
        string[] parts = { "Box", "Key", "Coin", "weapon", "KeyClose", "box_1(Clone)" };
        for (int i = 0; i < 18; i++)
        {
            GameObject child = Child(item.gameObject, i < parts.Length ? parts[i] : "c" + i);
            child.SetActive(false);
            if (i < 4)
                Set(item, parts[i], child);
            if (i == 12 || i == 13)
                child.AddComponent<Button>();
        }
        item.transform.GetChild(0).gameObject.AddComponent<Image>();
        item.transform.GetChild(0).gameObject.AddComponent<Animation>();
        Set(item, "Anim", item.gameObject.AddComponent<Animation>());
        ShopWeaponUI weaponUI = Make<ShopWeaponUI>("WeaponUI", root);
        Set(weaponUI, "image", weaponUI.gameObject.AddComponent<Image>());
        Child(go, "Arrow");
        s.endEffect = new GameObject("EndEffect");
        s.endEffect.SetActive(false);
        Set(new GameObject("Captain").AddComponent<PlayerBattleJudge>(), "endEffect", s.endEffect);

        Set(s.panel, "WinState", s.win);
        Set(s.panel, "FailState", s.fail);
        Set(s.panel, "BtnNext", s.next);
        Set(s.panel, "BtnReplay", s.replay);
        Set(s.panel, "BtnReward", s.reward);
        Set(s.panel, "BtnFailHome", Make<Button>("Home", root));
        Set(s.panel, "BtnFailReplay", Make<Button>("FailReplay", root));
        Set(s.panel, "TxtDollar", Make<Text>("Dollar", root));
        Set(s.panel, "KeyContainer", s.keys);
        Set(s.panel, "Container", Child(go, "Container"));
        Set(s.panel, "Dots", s.dots);
        Set(s.panel, "PosItem", item.gameObject);
        Set(s.panel, "linePoint", Child(go, "Line"));
        Set(s.panel, "WinAnim", Make<Animation>("WinAnim", root));
        s.panel.weaponUI = weaponUI;
        s.panel.weaponUIDarts = weaponUI;
        return s;
    }

    // The game-over panel of the battle's end, as its prefab holds it.
    private static GameObject GameOverPrefab()
    {
        return Resources.Load<GameObject>("prefab/uipanel/GameOverUITask");
    }

    // The practice battle of the challenge, played until the player dies and the relive offer runs out.
    private static void LoseBattle(int challenge)
    {
        PracticeShootView view = PracticeBattleTests.MakeBattle(challenge);
        for (int i = 0; i < 3; i++)
            view.OnPlayerBeAttack(34, false);
        EngineLoop.Run(170);
    }

    // The practice battle of level 1, won: each of its five enemies killed in turn, the player standing.
    private static void WinBattle()
    {
        PracticeShootView view = PracticeBattleTests.MakeBattle();
        foreach (int frames in new[] { 10, 0, 225, 0, 40 })
        {
            view.mMediator.ShootHitCountChange(true);
            EngineLoop.Run(frames);
        }
    }

    // The battle's end opens the level result with that battle's level (challenge 2 is level
    // 2) and its loss, the replay button 2 s later; replay switches to that level's fight.
    [Fact]
    public void TheBattlesEndOpensTheLevelResultAndReplaySwitchesToItsLevel()
    {
        StartData();
        BuildResult(GameOverPrefab());
        LoseBattle(2);

        BattleResultPanel panel = Object.FindObjectOfType<BattleResultPanel>();
        Transform fail = panel.transform.Find("Fail");
        Assert.True(fail.gameObject.activeSelf);
        Assert.False(panel.transform.Find("Win").gameObject.activeSelf);
        Assert.Equal("2", fail.GetComponentInChildren<Text>().text);
        Assert.True(fail.Find("Title").GetComponent<Image>().enabled);
        Assert.False(panel.transform.Find("Next").gameObject.activeSelf);
        Assert.Empty(panel.transform.Find("Dots").GetComponentsInChildren<BattleResultItem>());

        panel.transform.Find("Replay").GetComponent<Button>().onClick.Invoke();
        EngineLoop.RunFrame();
        Assert.True(panel == null);
        Assert.Equal(2, GameSys.Instance._ModelMgr.GetModel<UserProxy>().miscData.major_info.stage_id);
        Assert.Equal("Fight", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    // A won battle of level 1, with levels up to 3 passed before, opens the won level's result: the
    // boxes passed up to the best round and the next one, keys and coins at the key levels; the keys
    // fly in, the next button comes 2 s later, and the reward closes that box's claim; the claim (a
    // key box: a key more) and the next level's enter reach the backend, which records them.
    [Fact]
    public void AWonBattleShowsTheBoxesUpToTheBestLevelKeysAndNextThenTheRewardClosesItsBox()
    {
        System.IO.Directory.CreateDirectory(dataDir);
        System.IO.File.WriteAllText(System.IO.Path.Combine(dataDir, "localuser.json"), "{\"maxLevel\":3}");
        ResultScene s = BuildResult(GameOverPrefab());
        WinBattle();

        BattleResultPanel panel = Object.FindObjectOfType<BattleResultPanel>();
        Transform win = panel.transform.Find("Win");
        Assert.True(win.gameObject.activeSelf);
        Assert.False(panel.transform.Find("Fail").gameObject.activeSelf);
        Assert.Equal("1", win.GetComponentInChildren<Text>().text);
        Assert.True(s.endEffect.activeSelf);
        BattleResultItem[] items = panel.transform.Find("Dots").GetComponentsInChildren<BattleResultItem>();
        Assert.Equal(new[] { "dot_1_1", "dot_2_1", "dot_3_1", "dot_4_1" }, items.Where(i => i.name.StartsWith("dot_")).Select(i => i.name));
        Assert.Equal(6, items.Count(i => i.transform.Find("Key").gameObject.activeSelf));
        Assert.Equal(6, items.Count(i => i.transform.Find("Coin").gameObject.activeSelf));

        EngineLoop.Run(20);
        Assert.Equal("3", panel.transform.Find("Dots/Keys").GetComponent<Text>().text);
        EngineLoop.Run(110);
        Assert.True(panel.transform.Find("Next").GetComponent<Button>().interactable);

        using (GameServer.BackendServer server = new GameServer.BackendServer())
        {
            UrlManager.BaseUrl = server.BaseUrl;
            panel.transform.Find("Reward").GetComponent<Button>().onClick.Invoke();
            Assert.False(GameObject.Find("dot_1_1").transform.GetChild(12).GetComponent<Button>().interactable);
            panel.transform.Find("Next").GetComponent<Button>().onClick.Invoke();
            EngineLoop.Run(2);
            Assert.Equal(new[] { "KeyUpdate", "ItemUpdate", "StageEnterC_S_" }, server.Posts.Select(p => p.path));
            Assert.Contains("\"target_amount_change\":1", server.Posts.First().body);
        }
        Assert.Equal(2, GameSys.Instance._ModelMgr.GetModel<UserProxy>().miscData.major_info.stage_id);
        Assert.Equal(2, LevelSys.Instance().CurLevel);
    }

    private static PraBattleResultPanel BuildPractice(GameObject go)
    {
        PraBattleResultPanel panel = go.AddComponent<PraBattleResultPanel>();
        Transform root = go.transform;
        panel.killCoins = Make<Text>("Kill", root);
        panel.headShotCoins = Make<Text>("Head", root);
        panel.hpCoins = Make<Text>("Hp", root);
        panel.levelCoins = Make<Text>("Level", root);
        panel.currLevel = Make<Text>("CurrLevel", root);
        Set(panel, "totalCoins", Make<Text>("Total", root));
        panel.go_Win = Child(go, "Win");
        panel.go_fail = Child(go, "Fail");
        panel.mAnimation = Make<Animation>("Anim", root);
        panel.btn_next = Make<Button>("Next", root);
        panel.btn_replay = Make<Button>("Replay", root);
        panel.btn_next_fail = Make<Button>("NextFail", root);
        Set(panel, "btnNextNoAD", Make<Button>("NextNoAd", root));
        panel.btn_AD = Make<Button>("Ad", root);
        Set(panel, "goHasAd", Child(go, "HasAd"));
        GameObject noAd = Child(go, "NoAd");
        noAd.SetActive(false);
        Set(panel, "goNoAd", noAd);
        Set(panel, "aniDouble", Make<Animation>("Double", root));
        return panel;
    }

    private static string Label(Component panel, string name) => panel.transform.Find(name).GetComponent<Text>().text;

    // The practice battle's end opens its result with the battle's level and win: its kills, the hp left
    // and the won level's coins; the new player's progress goes on to the won level, saved; Next pays the coins.
    [Fact]
    public void TheBattlesEndOpensThePracticeResultWithItsNumbers()
    {
        Make<GameView>("GameView");
        BuildPractice(GameOverPrefab());
        WinBattle();

        PraBattleResultPanel panel = Object.FindObjectOfType<PraBattleResultPanel>();
        LevelDefine level = LevelSys.Instance().GetLevelDefineById(1);
        int kill = 5 * level.coinsBullet;
        Assert.Equal(new[] { "1", kill + "", "100", level.coinsStar1 + "", kill + 100 + level.coinsStar1 + "" },
            new[] { "CurrLevel", "Kill", "Hp", "Level", "Total" }.Select(n => Label(panel, n)));
        Assert.True(panel.go_Win.activeSelf);
        Assert.False(panel.go_fail.activeSelf);
        Assert.Contains("\"maxLevel\":1", System.IO.File.ReadAllText(System.IO.Path.Combine(dataDir, "localuser.json")));
        int coins = Player.Coins;
        panel.btn_next.onClick.Invoke();
        Assert.Equal(coins + kill + 100 + level.coinsStar1, Saved.Coins);
    }

    // The won practice result's ad button: with no ad ready it pays nothing; the ad shown pays the coins
    // doubled, once, and leaving then pays nothing more.
    [Fact]
    public void ThePracticeResultsAdPaysTheCoinsDoubledOnce()
    {
        Make<GameView>("GameView");
        BuildPractice(GameOverPrefab());
        WinBattle();
        PraBattleResultPanel panel = Object.FindObjectOfType<PraBattleResultPanel>();
        int total = int.Parse(Label(panel, "Total")), coins = Player.Coins;

        IronSource.Agent.hasRewardedVideo = false;
        panel.btn_AD.onClick.Invoke();
        Assert.Equal(coins, Player.Coins);
        IronSource.Agent.hasRewardedVideo = true;
        panel.btn_AD.onClick.Invoke();
        Assert.Equal(coins + 2 * total, Player.Coins);
        panel.btn_next.onClick.Invoke();
        Assert.Equal(coins + 2 * total, Saved.Coins);
    }

    private class SettleScene
    {
        public CountdownSettlement settle;
        public Text dollars;
        public Button receive, twice;
        public Transform parents;
    }

    // The coin settlement as the battle screen holds it.
    private static SettleScene MakeSettleScene()
    {
        SettleScene s = new SettleScene();
        ShootView view = Make<ShootView>("View");
        GameObject go = Child(view.gameObject, "Settle");
        go.SetActive(false);
        s.settle = go.AddComponent<CountdownSettlement>();
        Transform root = s.settle.transform;
        s.dollars = Make<Text>("Dollars", root);
        s.dollars.gameObject.AddComponent<CountNumber>();
        Text diamonds = Make<Text>("Diamonds", root);
        diamonds.gameObject.AddComponent<CountNumber>();
        s.receive = Make<Button>("Receive", root);
        s.twice = Make<Button>("Double", root);
        s.parents = new GameObject("Parents").transform;
        Set(s.settle, "dollarText", s.dollars);
        Set(s.settle, "diamondText", diamonds);
        Set(s.settle, "clickToReceive", s.receive);
        Set(s.settle, "doubleReward", s.twice);
        Set(s.settle, "ani", s.settle.gameObject.AddComponent<Animation>());
        Set(s.settle, "rewardLoading", new GameObject("Loading").transform);
        Set(s.settle, "doubleTips", Make<Image>("Tips", root));
        s.settle.parents = s.parents;
        s.settle.cn_Get = new GameObject("cnGet");
        s.settle.en_Get = new GameObject("enGet");
        s.settle.cn_GetDouble = new GameObject("cnGetDouble");
        s.settle.en_GetDouble = new GameObject("enGetDouble");
        go.SetActive(true);
        return s;
    }

    private static PlayerShootParam Settlement(int dollars)
    {
        PlayerShootParam param = PlayerShootParam.create();
        param.DollarChange = dollars;
        return param;
    }

    // Settling 100 coins counts them up and shows the claim buttons; the claim pays the
    // shown amount once (a double after it pays nothing more) and saves.
    [Fact]
    public void SettlingCoinsAddsThemToThePlayerAndSaves()
    {
        SettleScene s = MakeSettleScene();
        int coins = Player.Coins;

        s.settle.OnSettleCurrency(Settlement(100));
        EngineLoop.Run(35);
        Assert.Equal("100", s.dollars.text);
        Assert.True(s.settle.en_Get.activeSelf);
        Assert.True(s.receive.gameObject.activeSelf);
        Assert.True(s.twice.gameObject.activeSelf);

        s.receive.onClick.Invoke();
        s.twice.onClick.Invoke();
        EngineLoop.Run(60);

        Assert.Equal(coins + 100, Saved.Coins);
        Assert.False(s.settle.gameObject.activeSelf);
    }

    // The double shows the ad, after which twice the shown amount is paid, once; an ad that fails to
    // show pays nothing and leaves the double to try again.
    [Fact]
    public void TheDoubleAfterTheAdPaysTwiceTheAmountOnce()
    {
        Make<Camera>("Main Camera");
        SettleScene s = MakeSettleScene();
        int coins = Player.Coins;

        s.settle.OnSettleCurrency(Settlement(75));
        EngineLoop.Run(35);
        IronSource.Agent.hasRewardedVideo = false;
        s.twice.onClick.Invoke();
        EngineLoop.Run(5);
        Assert.Equal(coins, Player.Coins);
        Assert.True(s.twice.gameObject.activeSelf);
        IronSource.Agent.hasRewardedVideo = true;
        s.twice.onClick.Invoke();
        EngineLoop.Run(120);

        Assert.Equal(coins + 150, Saved.Coins);
        Assert.False(s.settle.gameObject.activeSelf);
    }

    // Outside the coin modes the settlement's bonus box pays its coins, with no claim of its own to show.
    [Fact]
    public void OutsideTheCoinModesTheBonusBoxPaysTheSettlement()
    {
        MoneySys.Instance.GameType = (int)GameType.ActualCombat;
        SettleScene s = MakeSettleScene();
        int coins = Player.Coins;

        s.settle.OnSettleCurrency(Settlement(40));
        EngineLoop.Run(35);

        Assert.Equal(coins + 40, Saved.Coins);
        Assert.False(s.receive.gameObject.activeSelf);
    }

    // A treasure settlement that brought nothing shows the not-enough-coin tip and pays nothing.
    [Fact]
    public void EmptyTreasureClaimShowsTheNotEnoughCoinTip()
    {
        MoneySys.Instance.GameType = (int)GameType.TreasureShoot;
        SettleScene s = MakeSettleScene();
        int coins = Player.Coins;

        s.settle.OnSettleCurrency(Settlement(0));
        EngineLoop.Run(20);
        s.receive.onClick.Invoke();
        EngineLoop.RunFrame();

        Assert.Equal(1, s.parents.childCount);
        Assert.Equal(coins, Player.Coins);
        Assert.True(s.settle.gameObject.activeSelf);
    }

    // The win settlement counts the coins up to the coins times the buff, then calls back.
    [Fact]
    public void WinSettleCountsCoinsTimesTheBuffThenCallsBack()
    {
        GameWinSettle settle = Make<GameWinSettle>("WinSettle");
        Text acquired = Make<Text>("Acquired", settle.transform);
        Set(settle, "acquireDollars", acquired);
        PlayerShootParam param = PlayerShootParam.create();
        param.coins = 30;
        param.levelID = 2;
        param.buff.coinBonus = 1f;
        int called = 0;

        settle.SettleAniPlay(param, () => called++);
        EngineLoop.Run(30);
        Assert.Equal(0, called);
        EngineLoop.Run(40);

        Assert.Equal("60", acquired.text);
        Assert.Equal(1, called);
    }

    // The crown settlement records the score and pays the coins, completes the challenge (the next one
    // being open), shows the score at the star bonus and calls back after its animation.
    [Fact]
    public void CrownSettlementRecordsTheRoundAndCompletesTheChallenge()
    {
        Make<Camera>("Main Camera");
        ShootView view = Make<ShootView>("View");
        view.model = new ChallengeModel();
        view.ctrl = new ChallengeCtrl { model = view.model };
        CrownSettlementPanel crown = Make<CrownSettlementPanel>("Crown", view.transform);
        Transform root = crown.transform;
        int coins = Player.Coins;
        Text score = Make<Text>("Score", root);
        Text textScore = Make<Text>("TextScore", root);
        Set(crown, "score", score);
        Set(crown, "textScore", textScore);
        Set(crown, "doubleTips", Make<Image>("Tips", root));
        Set(crown, "mAni", crown.gameObject.AddComponent<Animation>());
        PlayerShootParam param = PlayerShootParam.create();
        param.score = 120;
        param.coins = 30;
        param.levelID = 2;
        bool called = false;

        crown.OnCrownEnter(param, new ChallengeDataDefine { ID = 1, CrownRoundComplete = 1 }, () => called = true);
        EngineLoop.RunFrame();

        Assert.Equal(120, view.model.level.values[ModelDefine.DataType.Score]);
        Assert.Equal(30, view.model.level.values[ModelDefine.DataType.CoinCount]);
        Assert.Equal(coins + 30, Saved.Coins);
        Assert.True(view.ctrl.IsComplete);
        Assert.True(view.ctrl.NextIsOpen);
        Assert.Equal("120", score.text);
        Assert.Equal("Score +120", textScore.text);
        Assert.True(called);
    }
}
