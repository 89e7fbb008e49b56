using System;
using System.Collections.Generic;
using System.Reflection;
using quarolio.data;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VELVEREN.Data;
using VELVEREN.Util;
using Xunit;

// Aim and fire, arrow flight, hit, miss and the following camera, wind.
public class ShootingTests : EngineTest
{
    public ShootingTests()
    {
        ((System.Collections.IDictionary)typeof(DataManager).GetField("managers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        typeof(TargetManager).GetField("_tm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(ArrowManager).GetField("_arrowMgr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        WindManager.Instance.Init(0);
    }

    private static T Child<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

    private static PointerEventData Pointer(float x, float y, float dy = 0f)
    {
        return new PointerEventData(null) { position = new Vector2(x, y), delta = new Vector2(0f, dy) };
    }

    // A target box at a point, 100 life.
    private static TargetObject Target(Vector3 pos)
    {
        GameObject go = new GameObject("Target");
        go.transform.position = pos;
        go.AddComponent<BoxCollider>();
        TargetObject target = go.AddComponent<TargetObject>();
        target.life = 100;
        return target;
    }

    // The practice battle (area G's scene, the carbine: attack 12, clip 20) after its first 1.5 s,
    // with `bullets` left in its magazine: the fire button spends the others.
    private static PracticeShootView Battle(int bullets)
    {
        PracticeShootView view = PracticeBattleTests.MakeBattle();
        EngineLoop.Run(45);
        for (int i = bullets; i < 20; i++)
            view.OnFireBtnPress();
        return view;
    }

    private static int Magazine(PracticeShootView view) =>
        ((PlayerPro)typeof(BaseShootView).GetField("playerPro", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).getCurBullet();

    // A drag of dx pixels from the screen centre, one frame of aiming, then the release.
    private static void DragAndRelease(Shooter shooter, float dx)
    {
        shooter.input.OnPointerDown(Pointer(640f, 360f));
        shooter.input.OnDrag(Pointer(640f + dx, 360f));
        EngineLoop.RunFrame();
        shooter.input.OnPointerUp(Pointer(640f + dx, 360f));
    }

    // An arm that fires three bullets a shot, with two bullets left, fires both and no more: the
    // target takes two attacks.
    [Fact]
    public void ABurstFiresTheArmsBulletsWhileTheMagazineHasThem()
    {
        TargetObject ahead = Target(new Vector3(0f, 0f, 20f));
        PracticeShootView view = Battle(2);
        view.shooter.armCtrl.bulletsInOneShoot = 3;
        view.shooter.armCtrl.oneBulletShootDelay = 0.1f;
        DragAndRelease(view.shooter, 0f);
        EngineLoop.Run(60);
        Assert.Equal(0, Magazine(view));
        Assert.Equal(76, ahead.life);
    }

    [Fact]
    public void EmptyMagazineDoesNotDrawAndCancelButtonDropsTheShot()
    {
        PracticeShootView view = Battle(0);
        Shooter shooter = view.shooter;
        Shooter.Shoot_Status status = Shooter.Shoot_Status.Idle;
        shooter.OnStatusChanged += s => status = s;

        // No bullet: the press is refused and the release fires nothing.
        shooter.input.OnPointerDown(Pointer(640f, 360f));
        Assert.Equal(Shooter.Shoot_Status.Idle, status);
        shooter.input.OnPointerUp(Pointer(640f, 360f));
        EngineLoop.Run(60);
        Assert.Null(shooter.statistic.getCurRound());

        // A new magazine, drawn, then the cancel button: back to idle, the bullet kept, no shot.
        view.OnChangeMagazine();
        GameObject cancel = new GameObject("Cancel");
        CancelShootCtrl ctrl = cancel.AddComponent<CancelShootCtrl>();
        Set(ctrl, "cancelTips", new GameObject("Tips"));
        shooter.input.OnPointerDown(Pointer(640f, 360f));
        Assert.Equal(Shooter.Shoot_Status.Aiming, status);
        ctrl.OnPointerUp(Pointer(100f, 100f));
        Assert.Equal(Shooter.Shoot_Status.Idle, status);
        shooter.input.OnPointerUp(Pointer(640f, 360f));
        EngineLoop.Run(60);
        Assert.Null(shooter.statistic.getCurRound());
        Assert.Equal(20, Magazine(view));
    }

    // The battle's wind indicator, as its scene holds it.
    internal static UIWind_Indicator WindIndicator()
    {
        GameObject go = new GameObject("Wind");
        go.SetActive(false);
        UIWind_Indicator ui = go.AddComponent<UIWind_Indicator>();
        Animation show = Child<Animation>(go, "Anim");
        show.AddClip(new AnimationClip { length = 0.5f }, "Effect_UI_WindShow");
        Set(ui, "mAnimation", show);
        Set(ui, "txt_WindNum", Child<Text>(go, "Num"));
        Set(ui, "img_Indicator", Child<Image>(go, "Indicator"));
        Set(ui, "anchor", Child<Transform>(go, "Anchor"));
        Set(ui, "anchorInd", Child<Transform>(go, "AnchorInd"));
        Set(ui, "windInitPos", Child<Transform>(go, "InitPos"));
        Set(ui, "windChange", Child<Text>(go, "Change"));
        go.SetActive(true);
        return ui;
    }

    // The battle's first round blows (challenge 1 draws a force of 1), a fifth of it taken
    // off by the chosen mate's wind resistance; the strength left is shown, and a shot straight
    // ahead into the open (aimed 100 ahead, 100/60 s of flight) lands as far aside as the wind
    // carries it. A round the field has no row for is calm.
    [Fact]
    public void TheRoundsWindIsShownAndCarriesTheShotAside()
    {
        DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect = 2;
        PracticeShootView view = Battle(1);
        WindManager wind = WindManager.Instance;
        Vector3 blow = wind.realWindWithBuff;
        Assert.Equal(1f, wind.realWind.magnitude, 3);
        Assert.Equal(0.8f, blow.magnitude, 3);
        Assert.Equal("0.8", view.windIndicator.transform.Find("Num").GetComponent<Text>().text);
        // The wind shown plays its show clip (0.5 s), then its anchor fades in over 3 s.
        EngineLoop.Run(75);
        Assert.Equal(new Vector3(0.1f, 0.3f, 1f), view.windIndicator.transform.Find("Anchor").localScale);

        DragAndRelease(view.shooter, 0f);
        EngineLoop.Run(60);
        ShootData shot = view.shooter.statistic.getCurRound();
        Vector3 aside = shot.pps.result_nowind - shot.targetWPos;
        Assert.Equal(blow.x * 100f / 60f, aside.x, 1);
        Assert.Equal(blow.z * 100f / 60f, aside.z, 1);

        wind.CalcWind(WindManager.GetRoundFactor(quarolio.DBManager.Instance.Tables.GetFieldDataByID(1), 9));
        Assert.Equal(Vector3.zero, wind.realWindWithBuff);
        DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect = 0;
    }
}
