using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;
using UnityEngine;
using UnityEngine.UI;
using VELVEREN.Data;
using Xunit;

// Mates and their skills, talent draws.
public class MateAndTalentTests : EngineTest
{
    private static PlayerInfo Player => DataManager.Manager<PlayerManager>().GetCurPlayer();

    private static PlayerInfo Saved => new PlayerManager().GetCurPlayer();

    private static T Make<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    private static GameObject Child(Transform parent, string name)
    {
        return Make<RectTransform>(name, parent).gameObject;
    }

    private static MateEquipmentItem MakeItem(GameObject go)
    {
        MateEquipmentItem item = go.AddComponent<MateEquipmentItem>();
        Set(item, "icon", Make<Image>("icon", go.transform));
        Set(item, "textTrans", Child(go.transform, "text").transform);
        Set(item, "textCur", Make<Text>("cur", go.transform));
        Set(item, "textAll", Make<Text>("all", go.transform));
        Set(item, "mSlider", Make<Slider>("slider", go.transform));
        Set(item, "imgCollectComplete", Make<Image>("complete", go.transform));
        return item;
    }

    private class MateScene
    {
        public GameMatePanel panel;
        public Transform content, model;
        public GameObject locked, equiped;
        public Text count;

        public ButtonCustom Btn(int slot) => content.Find("mate" + slot + "/btn").GetComponent<ButtonCustom>();
    }

    // The mates page as its prefab lays it out: eight slots, each with its item, its button and its image.
    private static MateScene MakeMateScene()
    {
        MateScene s = new MateScene();
        GameObject root = new GameObject("GameMatePanel", typeof(RectTransform));
        root.SetActive(false);
        s.panel = root.AddComponent<GameMatePanel>();
        s.content = Child(root.transform, "content").transform;
        for (int i = 1; i <= 8; i++)
        {
            Transform slot = Child(s.content, "mate" + i).transform;
            MakeItem(Child(slot, "item"));
            GameObject btn = Child(slot, "btn");
            btn.AddComponent<ButtonCustom>();
            btn.AddComponent<Image>();
            MateButton mateButton = btn.AddComponent<MateButton>();
            Set(mateButton, "frame", Make<Image>("frame", btn.transform));
            Set(mateButton, "head", Make<Image>("front", btn.transform));
            Set(mateButton, "redPoint", Child(btn.transform, "redPoint"));
            btn.transform.Find("redPoint").gameObject.SetActive(false);
            if (i > 1)
                MakeItem(btn);
            Make<Image>("Image", slot);
        }
        s.model = Child(root.transform, "model").transform;
        s.locked = Child(root.transform, "locked");
        s.equiped = Child(root.transform, "equiped");
        Child(s.equiped.transform, "on");
        Child(s.equiped.transform, "off");
        s.count = Make<Text>("count", root.transform);
        GameObject bookmark = new GameObject("bookmark");
        bookmark.SetActive(false);
        UIBookMarkPanel mark = bookmark.AddComponent<UIBookMarkPanel>();
        mark.bookmarkLeft = Make<Button>("left", bookmark.transform);
        mark.bookmarkCenter = Make<Button>("center", bookmark.transform);
        mark.bookmarkRight = Make<Button>("right", bookmark.transform);
        s.panel.boolMark = mark;
        Set(s.panel, "content", s.content);
        Set(s.panel, "modelTrans", s.model);
        Set(s.panel, "goEquipment", Make<Image>("equipment", root.transform).gameObject);
        Set(s.panel, "btnEquip", Make<Button>("equip", root.transform));
        Set(s.panel, "goLocked", s.locked);
        Set(s.panel, "goEquiped", s.equiped);
        Set(s.panel, "textCount", s.count);
        Set(s.panel, "btnLeft", Make<Button>("btnLeft", root.transform));
        Set(s.panel, "btnRight", Make<Button>("btnRight", root.transform));
        Set(s.panel, "textGolds", Make<Text>("golds", root.transform));
        Set(s.panel, "textTalentPoint", Make<Text>("points", root.transform));
        root.SetActive(true);
        EngineLoop.Run(1);
        return s;
    }

    private static Button Equip(MateScene s) => s.panel.transform.Find("equip").GetComponent<Button>();

    // A mate with all its fragments shows its red point; a tap claims it (the player's,
    // saved, its red point gone, unlocked), the equip button puts its equipment on (it is the
    // player's mate, saved) and a second press takes it off.
    [Fact]
    public void AMateWithAllItsFragmentsIsClaimedAndEquipped()
    {
        Player.FragmentCollected[2] = 20;
        MateScene s = MakeMateScene();
        Assert.Equal("0/1", s.count.text);
        Assert.True(s.locked.activeSelf);
        Assert.NotNull(s.model.GetChild(0).GetComponent<TouchStatus>());
        GameObject redPoint = s.content.Find("mate2/btn/redPoint").gameObject;
        Assert.True(redPoint.activeSelf);

        s.Btn(2).onClick.Invoke();
        Assert.Equal(MateState.MateOwn, Saved.MateStates[2]);
        Assert.False(redPoint.activeSelf);
        Assert.Equal("20", s.Btn(2).transform.Find("cur").GetComponent<Text>().text);
        Assert.Equal("/20", s.Btn(2).transform.Find("all").GetComponent<Text>().text);
        Assert.Equal("1/1", s.count.text);
        Assert.False(s.locked.activeSelf);
        Assert.False(s.equiped.activeSelf);

        Equip(s).onClick.Invoke();
        Assert.Equal(2, Saved.CurMateSelect);
        Assert.True(s.equiped.activeSelf);
        Equip(s).onClick.Invoke();
        Assert.Equal(0, Saved.CurMateSelect);
        Assert.False(s.equiped.activeSelf);
    }

    // A mate short of fragments is not claimed nor equipped: it stays locked and the mate chosen
    // before stays.
    [Fact]
    public void AMateShortOfFragmentsIsNotClaimedNorEquipped()
    {
        Player.CurMateSelect = 1;
        Player.FragmentCollected[3] = 29;
        MateScene s = MakeMateScene();

        s.Btn(3).onClick.Invoke();
        Equip(s).onClick.Invoke();
        Assert.False(Player.MateStates.ContainsKey(3));
        Assert.Equal(1, Player.CurMateSelect);
        Assert.True(s.locked.activeSelf);
        Assert.False(s.equiped.activeSelf);
        Assert.False(s.content.Find("mate3/btn/redPoint").gameObject.activeSelf);
    }

    // In battle: the chosen mate's skill shows its info, and the remove-wind skill its
    // button, which calms the wind now and for the next round only.
    [Fact]
    public void BattleShowsTheChosenMatesSkillAndRemovesTheWind()
    {
        Player.CurMateSelect = 4;
        Player.MateStates[4] = MateState.MateOwn;
        Player.TalentSkills[5] = 2;
        GameObject root = new GameObject("MateSkill");
        root.SetActive(false);
        MateSkillContrl skills = root.AddComponent<MateSkillContrl>();
        GameObject prefab = new GameObject("SkillInfo");
        MateSkillInfo info = prefab.AddComponent<MateSkillInfo>();
        Sprite[] icons = Enumerable.Range(0, 7).Select(i => new Sprite()).ToArray();
        string[] names = { "icon_crown", "icon_gold", "icon_Awakewind", "icon_times", "icon_disableWind", "bgText_blue", "bgText_green" };
        for (int i = 0; i < names.Length; i++)
            Set(info, names[i], icons[i]);
        Set(info, "icon", Make<Image>("icon", prefab.transform));
        Set(info, "bgText", Make<Image>("bg", prefab.transform));
        Set(info, "textInfo", Make<Text>("info", prefab.transform));
        Transform content = Child(root.transform, "content").transform;
        Set(skills, "goPrefab", prefab);
        Set(skills, "content", content);
        skills.btn_removeWind = Make<Button>("removeWind", root.transform);
        skills.btn_removeWind.gameObject.SetActive(false);
        root.SetActive(true);
        EngineLoop.Run(1);

        MateSkillInfo shown = content.Find("BtnSkillInfo").GetComponent<MateSkillInfo>();
        Assert.Same(icons[4], shown.transform.Find("icon").GetComponent<Image>().sprite);
        Assert.Same(icons[6], shown.transform.Find("bg").GetComponent<Image>().sprite);
        Assert.Equal("No wind next round", shown.transform.Find("info").GetComponent<Text>().text);
        Assert.True(skills.btn_removeWind.gameObject.activeSelf);

        // The field's third round always blows (a wind rate of 100).
        RoundFactorGCfg windy = WindManager.GetRoundFactor(DBManager.Instance.Tables.FieldData[0], 3);
        WindManager.Instance.Init(1);
        WindManager.Instance.CalcWind(windy);
        Assert.NotEqual(Vector3.zero, WindManager.Instance.realWind);
        skills.btn_removeWind.onClick.Invoke();
        Assert.Equal(Vector3.zero, WindManager.Instance.realWind);
        Assert.False(skills.btn_removeWind.gameObject.activeSelf);
        WindManager.Instance.CalcWind(windy);
        Assert.Equal(Vector3.zero, WindManager.Instance.realWind);
        WindManager.Instance.CalcWind(windy);
        Assert.NotEqual(Vector3.zero, WindManager.Instance.realWind);
        Assert.Equal(WindManager.Instance.realWind * 0.9f, WindManager.Instance.realWindWithBuff);
    }

    // The practice result of a won level 2 (3 kills, 4 hp left: 25 coins) for a returning player
    // who has mate 1 (gold +10%) chosen and the gold talent at level 1 (+3%): the coins rise by
    // 13%, to 28.
    [Fact]
    public void TheGoldMateAndTalentRaiseTheCoinsOfALevel()
    {
        Player.MateStates[1] = MateState.MateOwn;
        Player.CurMateSelect = 1;
        Player.TalentSkills[2] = 1;
        PraBattleResultPanel panel = new GameObject("result").AddComponent<PraBattleResultPanel>();
        Transform root = panel.transform;
        new GameObject("view").AddComponent<GameView>();
        panel.killCoins = Make<Text>("kill", root);
        panel.headShotCoins = Make<Text>("head", root);
        panel.hpCoins = Make<Text>("hp", root);
        panel.levelCoins = Make<Text>("level", root);
        panel.currLevel = Make<Text>("current", root);
        Text total = Make<Text>("total", root);
        Set(panel, "totalCoins", total);
        panel.go_Win = Child(root, "win");
        panel.go_fail = Child(root, "fail");
        panel.mAnimation = Make<Animation>("anim", root);
        PlayerShootParam param = PlayerShootParam.create();
        param.win = true;
        param.currlevel = 2;
        param.killEnemeys = 3;
        param.residueHp = 4;

        panel.showWinOrLose(param);
        Assert.Equal("28", total.text);
    }

    // The battle takes the chosen mate's extra shots and the player's talents: mate 3 (one more
    // shot) makes the clip of 20 start at 21, the reload talent at level 2 (+10%) shortens the
    // arm's 2 s reload and the steady-hand talent at level 2 (+10%) makes the aim 10% more accurate.
    [Fact]
    public void TheBattleTakesTheExtraShotMateAndTheArmsTalents()
    {
        Player.MateStates[3] = MateState.MateOwn;
        Player.CurMateSelect = 3;
        Player.TalentSkills[4] = 2;
        Player.TalentSkills[1] = 2;
        PracticeShootView view = PracticeBattleTests.MakeBattle();
        Assert.Equal(21, PracticeBattleTests.Pro(view).getCurBullet());
        Assert.Equal(2f / 1.1f, view.shooter.armCtrl.reloadDuration, 3);
        Assert.Equal(0.1f, view.shooter.armCtrl.accuracyRate, 3);
    }

    private class TalentScene
    {
        public TalentController page;
        public GameObject combat;
        public Button talentTab;
        public CountDownPanel stamina;
    }

    // The talent page as its prefab lays it out (six talent slots, the draw button and the result panel), a tab
    // of the main menu beside its bookmark bar and its stamina clock; a player of level 500 opens it from the bar.
    private TalentScene MakeTalentScene()
    {
        System.IO.File.WriteAllText(System.IO.Path.Combine(System.IO.Directory.CreateDirectory(dataDir).FullName, "localuser.json"), "{\"maxLevel\":500}");
        StartData();
        TalentScene s = new TalentScene();
        GameObject menu = new GameObject("menu");
        GameObject root = Child(menu.transform, "BtnTalent");
        root.SetActive(false);
        TalentController page = s.page = root.AddComponent<TalentController>();
        Transform t = root.transform;
        page.cashIcon = Child(t, "cashIcon");
        page.btnArrow = Child(t, "arrow");
        page.moreCash = Make<Text>("moreCash", t);
        page.drawBtn = Make<Button>("draw", t);
        page.drawBtn.gameObject.AddComponent<UIEventTrigger>();
        page.okBtn = Make<Button>("ok", t);
        page.okBtn.gameObject.AddComponent<UIEventTrigger>();
        page.havePonit = Make<Text>("have", t);
        page.costPoint = Make<Text>("cost", t);
        page.tiliNum = Make<Text>("tili", t);
        page.goldNum = Make<Text>("gold", t);
        page.drawCount = Make<Text>("draws", t);
        page.resultPanel = Child(t, "result");
        page.resultPanel.SetActive(false);
        page.preLevelNum = Make<Text>("pre", t);
        page.curLevelNum = Make<Text>("next", t);
        page.skillTips = Make<Text>("tips", t);
        page.icon = Make<Image>("icon", t);
        page.skills = new TalentSkillController[6];
        for (int i = 0; i < 6; i++)
        {
            TalentSkillController cell = page.skills[i] = Make<TalentSkillController>("skill" + i, t);
            cell.lockBg = Child(cell.transform, "lock");
            cell.LevelBg = Child(cell.transform, "levelBg");
            cell.tipsBg = Child(cell.transform, "tipsBg");
            cell.tips = Make<Text>("tips", cell.transform);
            cell.selectEffect = Child(cell.transform, "select");
            cell.lockIcon = Child(cell.transform, "lockIcon");
            cell.levelNum = Make<Text>("level", cell.transform);
            cell.icon = Make<Image>("icon", cell.transform);
            cell.iconSp = Enumerable.Range(0, 6).Select(n => new Sprite()).ToArray();
        }
        s.combat = Child(menu.transform, "BtnTargetPractice");
        s.combat.SetActive(false);
        GameObject clock = Child(menu.transform, "stamina");
        clock.AddComponent<PhysicalContrl>();
        s.stamina = clock.AddComponent<CountDownPanel>();
        s.stamina.physicalvalVaule = Make<Text>("value", clock.transform);
        s.stamina.countDownText = Make<Text>("countDown", clock.transform);
        s.stamina.countDownBg = Child(clock.transform, "countDownBg");
        GameObject bookmark = Child(menu.transform, "bookmark");
        GameObject item = Child(bookmark.transform, "item");
        item.AddComponent<Image>();
        item.AddComponent<Button>();
        Make<Text>("label", item.transform);
        UIBookMarkPanel bar = bookmark.AddComponent<UIBookMarkPanel>();
        Set(bar, "goItem", item);
        EngineLoop.Run(1);
        s.talentTab = bar.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnTalent].GetComponent<Button>();
        s.talentTab.onClick.Invoke();
        Assert.False(s.combat.activeSelf);
        EngineLoop.Run(1);
        return s;
    }

    private static void Press(Button button)
    {
        button.GetComponent<UIEventTrigger>().OnPointerDown(null);
    }

    // A new player's stamina clock fills the stamina (10), which the talent page shows. A
    // player with two talents below their top level (the fifth at 1, the sixth at 2, the rest at 3)
    // draws: each draw with enough stamina and points spends its cost (5) of both, spins, shows the
    // talent drawn by the chances of the table among those below their top level and, once taken,
    // raises its level, counts the draw and goes back to combat. The third draw is refused with no
    // stamina left, until the clock has given a point each 30 minutes (up to 10); then it levels the
    // last talent, and every talent stands at its top level (3).
    [Fact]
    public void DrawsSpendStaminaAndPointsAndLevelEveryTalentToItsTop()
    {
        List<TalentDefine> talents = DBManager.Instance.Tables.Talent;
        Player.TalentPoint = 50;
        talents.ForEach(t => Player.TalentSkills[t.ID] = 3);
        Player.TalentSkills[talents[4].ID] = 1;
        Player.TalentSkills[talents[5].ID] = 2;
        TalentScene s = MakeTalentScene();
        Assert.Equal("10", s.page.tiliNum.text);
        Assert.Equal("5", s.page.costPoint.text);
        Assert.Equal("10", s.stamina.physicalvalVaule.text);
        Assert.False(s.stamina.countDownBg.activeSelf);

        UnityEngine.Random.InitState(1);
        Press(s.page.drawBtn);
        EngineLoop.Run(120);
        Assert.True(s.page.resultPanel.activeSelf);
        Assert.Equal("1", s.page.preLevelNum.text);
        Assert.Equal("2", s.page.curLevelNum.text);
        Press(s.page.okBtn);
        Assert.True(s.combat.activeSelf);
        Assert.Equal(2, Saved.TalentSkills[talents[4].ID]);
        Assert.Equal(45, Saved.TalentPoint);
        Assert.Equal(5, Saved.Hp);
        Assert.Equal(1, Saved.DrawTalentCount);
        Assert.True(s.stamina.countDownBg.activeSelf);
        Assert.Equal("5", s.stamina.physicalvalVaule.text);
        Assert.Contains(s.stamina.countDownText.text, new[] { "30:00", "29:59" });

        s.talentTab.onClick.Invoke();
        Press(s.page.drawBtn);
        EngineLoop.Run(120);
        Press(s.page.okBtn);
        Assert.Equal(40, Saved.TalentPoint);
        Assert.Equal(0, Saved.Hp);

        s.talentTab.onClick.Invoke();
        Press(s.page.drawBtn);
        EngineLoop.Run(120);
        Assert.Equal(40, Player.TalentPoint);
        Assert.Equal(0, Player.Hp);

        PhysicalContrl.preTimeStamp -= 8 * 30 * 60;
        EngineLoop.Run(1);
        Assert.Equal(8, Saved.Hp);
        PhysicalContrl.preTimeStamp -= 4 * 30 * 60;
        EngineLoop.Run(1);
        Assert.Equal(10, Saved.Hp);
        Press(s.page.drawBtn);
        EngineLoop.Run(120);
        Press(s.page.okBtn);
        Assert.Equal(35, Saved.TalentPoint);
        Assert.Equal(5, Saved.Hp);
        Assert.Equal(3, Saved.DrawTalentCount);
        Assert.All(talents, t => Assert.Equal(3, Saved.TalentSkills[t.ID]));
    }

    // A draw costs 5: with full stamina (10) but too few points, or with every talent at its top
    // level, a press changes nothing.
    [Fact]
    public void DrawWithoutEnoughPointsOrTalentsLeftChangesNothing()
    {
        Player.TalentPoint = 4;
        TalentScene s = MakeTalentScene();
        Press(s.page.drawBtn);
        EngineLoop.Run(120);
        Assert.Equal(4, Player.TalentPoint);
        Assert.Equal(10, Player.Hp);
        Assert.False(s.page.resultPanel.activeSelf);

        Player.TalentPoint = 10;
        for (int id = 1; id <= 6; id++)
            Player.TalentSkills[id] = 3;
        Press(s.page.drawBtn);
        Assert.Equal(10, Player.TalentPoint);
        Assert.Equal(10, Player.Hp);
    }
}
