using System.Linq;
using quarolio;
using quarolio.data;
using UnityEngine;
using UnityEngine.UI;
using VELVEREN.Data;
using Xunit;

// Area H: level result screens (job 9) and coin settlement screens (job 10).
public class AreaHTests : EngineTest
{
    public AreaHTests()
    {
        MoneySys.Instance.GameType = (int)GameType.GoldShoot;
        MagicUtil.IsInLoginFlow = false;
        StaticConstants.RecordEnterGame = false;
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
        public GameObject win, fail, dots, endEffect;
        public Button next, replay;
    }

    private static ResultScene MakeResultScene()
    {
        ResultScene s = new ResultScene();
        s.panel = Make<BattleResultPanel>("BattleResultPanel");
        Transform root = s.panel.transform;
        s.win = new GameObject("Win");
        s.win.transform.SetParent(root, false);
        Make<Text>("Level", s.win.transform);
        s.fail = new GameObject("Fail");
        s.fail.transform.SetParent(root, false);
        Make<Image>("Title", s.fail.transform).enabled = false;
        Make<Text>("Level", s.fail.transform);
        s.next = Make<Button>("Next", root);
        s.next.interactable = false;
        s.replay = Make<Button>("Replay", root);
        s.dots = new GameObject("Dots");
        s.dots.transform.SetParent(root, false);
        BattleResultItem item = Make<BattleResultItem>("PosItem", root);
        foreach (string part in new[] { "Box", "Key", "Coin", "weapon" })
        {
            GameObject child = new GameObject(part);
            child.transform.SetParent(item.transform, false);
            child.SetActive(false);
            Set(item, part, child);
        }
        Set(item, "Anim", item.gameObject.AddComponent<Animation>());
        ShopWeaponUI weaponUI = Make<ShopWeaponUI>("WeaponUI", root);
        Set(weaponUI, "image", weaponUI.gameObject.AddComponent<Image>());
        new GameObject("Arrow");
        s.endEffect = new GameObject("EndEffect");
        s.endEffect.SetActive(false);
        global::Player.Captain = new GameObject("Captain");
        Set(global::Player.Captain.AddComponent<PlayerBattleJudge>(), "endEffect", s.endEffect);

        Set(s.panel, "WinState", s.win);
        Set(s.panel, "FailState", s.fail);
        Set(s.panel, "BtnNext", s.next);
        Set(s.panel, "BtnReplay", s.replay);
        Set(s.panel, "TxtDollar", Make<Text>("Dollar", root));
        Set(s.panel, "KeyContainer", Make<Text>("Keys", root).gameObject);
        Set(s.panel, "Container", new GameObject("Container"));
        Set(s.panel, "Dots", s.dots);
        Set(s.panel, "PosItem", item.gameObject);
        Set(s.panel, "linePoint", new GameObject("Line"));
        Set(s.panel, "WinAnim", Make<Animation>("WinAnim", root));
        s.panel.weaponUI = weaponUI;
        s.panel.weaponUIDarts = weaponUI;
        GameSys.Instance.CurOrder = 2;
        return s;
    }

    // Job 9: a won level shows the win state, the boxes passed on the progress path and the next
    // one, plays the captain's end effect and enables the next-level button 2 s later.
    [Fact]
    public void WonLevelShowsWinStateAndBoxProgressAndEnablesNextLevel()
    {
        ResultScene s = MakeResultScene();
        PlayerShootParam param = PlayerShootParam.create();
        param.win = true;
        param.cur_round = 2;

        s.panel.ShowWinOrLose(param, null);
        EngineLoop.RunFrame();

        Assert.True(s.win.activeSelf);
        Assert.False(s.fail.activeSelf);
        Assert.Equal("3", s.win.GetComponentInChildren<Text>().text);
        Assert.True(s.endEffect.activeSelf);
        Assert.False(s.replay.gameObject.activeSelf);
        Assert.False(s.next.interactable);
        string[] boxes = s.dots.GetComponentsInChildren<BattleResultItem>().Select(i => i.name).ToArray();
        Assert.Equal(new[] { "dot_1_1", "dot_2_2", "dot_3_3" }, boxes);

        EngineLoop.Run(65);
        Assert.True(s.next.gameObject.activeSelf);
        Assert.True(s.next.interactable);
    }

    // A lost level shows the lose state with its title and the replay button, not the next one.
    [Fact]
    public void LostLevelShowsLoseStateAndReplay()
    {
        ResultScene s = MakeResultScene();
        PlayerShootParam param = PlayerShootParam.create();

        s.panel.ShowWinOrLose(param, null);
        EngineLoop.Run(65);

        Assert.True(s.fail.activeSelf);
        Assert.False(s.win.activeSelf);
        Assert.True(s.fail.transform.Find("Title").GetComponent<Image>().enabled);
        Assert.Equal("3", s.fail.GetComponentInChildren<Text>().text);
        Assert.True(s.replay.gameObject.activeSelf);
        Assert.False(s.next.gameObject.activeSelf);
        Assert.Empty(s.dots.GetComponentsInChildren<BattleResultItem>());
    }

    // A level switch sends the stage entry, leaves the panel and opens the fight scene; while the
    // login flow runs it does nothing: the panel stays and nothing is sent.
    [Fact]
    public void LevelSwitchGoesToTheFightButNotDuringLogin()
    {
        StartData();
        ResultScene s = MakeResultScene();
        MagicUtil.IsInLoginFlow = true;
        int sent = NetMgr.instance.Outbox.Count;

        s.panel.JumpToScene(3);
        EngineLoop.RunFrame();
        Assert.True(s.panel != null);
        Assert.Equal(sent, NetMgr.instance.Outbox.Count);

        MagicUtil.IsInLoginFlow = false;
        s.panel.JumpToScene(3);
        EngineLoop.RunFrame();
        Assert.True(s.panel == null);
        Assert.Equal(sent + 1, NetMgr.instance.Outbox.Count);
        Assert.Equal("Fight", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    // The practice result counts the round's coins (kills, head shots, hp left, the won level) and
    // the ad doubles them: the doubled coins go to the player and the total counts up to them.
    [Fact]
    public void PracticeResultCountsCoinsAndTheAdDoublesThem()
    {
        PraBattleResultPanel panel = Make<PraBattleResultPanel>("PraBattleResultPanel");
        Transform root = panel.transform;
        panel.gameView = Make<GameView>("GameView");
        panel.gameView.bParam.param.IsWin = true;
        panel.killCoins = Make<Text>("Kill", root);
        panel.headShotCoins = Make<Text>("Head", root);
        panel.hpCoins = Make<Text>("Hp", root);
        panel.levelCoins = Make<Text>("Level", root);
        panel.currLevel = Make<Text>("CurrLevel", root);
        Text total = Make<Text>("Total", root);
        Set(panel, "totalCoins", total);
        panel.go_Win = new GameObject("Win");
        panel.go_fail = new GameObject("Fail");
        panel.mAnimation = Make<Animation>("Anim", root);
        panel.btn_next = Make<Button>("Next", root);
        panel.btn_replay = Make<Button>("Replay", root);
        panel.btn_next_fail = Make<Button>("NextFail", root);
        Set(panel, "btnNextNoAD", Make<Button>("NextNoAd", root));
        panel.btn_AD = Make<Button>("Ad", root);
        Set(panel, "goHasAd", new GameObject("HasAd"));
        GameObject noAd = new GameObject("NoAd");
        noAd.SetActive(false);
        Set(panel, "goNoAd", noAd);
        Set(panel, "aniDouble", Make<Animation>("Double", root));
        int coins = Player.Coins;
        PlayerShootParam param = PlayerShootParam.create();
        param.currlevel = 2;
        param.killEnemeys = 3;
        param.headShot = 2;
        param.residueHp = 4;

        panel.showWinOrLose(param);
        Assert.Equal(new[] { "6", "10", "4", "15", "35" }, new[] { panel.killCoins.text, panel.headShotCoins.text, panel.hpCoins.text, panel.levelCoins.text, total.text });
        Assert.True(panel.go_Win.activeSelf);
        Assert.False(panel.go_fail.activeSelf);

        panel.OnClickAd();
        Assert.Equal(coins + 70, Player.Coins);
        Assert.Equal(Player.Coins, Saved.Coins);
        EngineLoop.Run(70);
        Assert.Equal("70", total.text);
        Assert.False(panel.btn_AD.gameObject.activeSelf);
        Assert.True(noAd.activeSelf);
    }

    private class SettleScene
    {
        public CountdownSettlement settle;
        public Text dollars;
        public Button receive, twice;
        public Transform parents;
        public UnlockPanel3D panel3D;
    }

    private static SettleScene MakeSettleScene()
    {
        SettleScene s = new SettleScene();
        s.settle = Make<CountdownSettlement>("Settle");
        Transform root = s.settle.transform;
        s.dollars = Make<Text>("Dollars", root);
        s.dollars.gameObject.AddComponent<CountNumber>();
        Text diamonds = Make<Text>("Diamonds", root);
        diamonds.gameObject.AddComponent<CountNumber>();
        s.receive = Make<Button>("Receive", root);
        s.twice = Make<Button>("Double", root);
        s.parents = new GameObject("Parents").transform;
        s.panel3D = Make<UnlockPanel3D>("Unlock3D");
        s.panel3D.gameObject.SetActive(false);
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
        s.settle.view = Make<ShootView>("View");
        return s;
    }

    private static PlayerShootParam Settlement(int dollars)
    {
        PlayerShootParam param = PlayerShootParam.create();
        param.DollarChange = dollars;
        return param;
    }

    // Job 10: settling 100 coins counts them up, and the claim adds them to the player and saves.
    [Fact]
    public void SettlingCoinsAddsThemToThePlayerAndSaves()
    {
        SettleScene s = MakeSettleScene();
        int coins = Player.Coins;

        s.settle.OnSettleCurrency(Settlement(100));
        EngineLoop.Run(35);
        Assert.Equal("100", s.dollars.text);
        s.settle.PlayfigureAni(0.5f);
        EngineLoop.Run(20);
        Assert.True(s.settle.en_Get.activeSelf);
        Assert.True(s.twice.gameObject.activeSelf);

        s.receive.onClick.Invoke();
        EngineLoop.Run(2);

        Assert.Equal(coins + 100, Player.Coins);
        Assert.Equal(Player.Coins, Saved.Coins);
        Assert.False(s.settle.gameObject.activeSelf);
    }

    // Outside the coin modes the double button shows the ad, and after it the contribution just
    // settled is paid again; the 3D unlock panel takes over.
    [Fact]
    public void DoubleAfterTheAdPaysTheSettledAmountAgain()
    {
        MoneySys.Instance.GameType = (int)GameType.ActualCombat;
        SettleScene s = MakeSettleScene();
        int dollars = Player.Dollars;
        MoneySys.Instance.AddContribution(100);

        s.settle.OnSettleReward_Currency(0, 0, s.panel3D);
        Assert.Equal(100, s.settle.dollars);
        s.settle.PlayfigureAni(0.5f);
        EngineLoop.Run(20);
        s.twice.onClick.Invoke();

        Assert.Equal(dollars + 200, Player.Dollars);
        Assert.Equal(Player.Dollars, Saved.Dollars);
        Assert.True(s.panel3D.gameObject.activeSelf);
        Assert.False(s.settle.gameObject.activeSelf);
    }

    // A treasure settlement that brought nothing shows the not-enough-coin tip and pays nothing.
    [Fact]
    public void EmptyTreasureClaimShowsTheNotEnoughCoinTip()
    {
        MoneySys.Instance.GameType = (int)GameType.TreasureShoot;
        SettleScene s = MakeSettleScene();
        int coins = Player.Coins;

        s.settle.OnSettleCurrency(Settlement(0));
        s.settle.PlayfigureAni(0.5f);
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

    // The crown settlement records the score and the coins, completes the challenge (the next one
    // being open), shows the score at the star bonus and calls back after its animation.
    [Fact]
    public void CrownSettlementRecordsTheRoundAndCompletesTheChallenge()
    {
        Make<Camera>("Main Camera");
        CrownSettlementPanel crown = Make<CrownSettlementPanel>("Crown");
        Transform root = crown.transform;
        ShootView view = Make<ShootView>("View");
        view.model = new ChallengeModel();
        view.ctrl = new ChallengeCtrl { model = view.model };
        crown.view = view;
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
        Assert.True(view.ctrl.IsComplete);
        Assert.True(view.ctrl.NextIsOpen);
        Assert.Equal("120", score.text);
        Assert.Equal("Score +120", textScore.text);
        Assert.True(called);
    }
}
