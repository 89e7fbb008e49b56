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

// Area E: aim and fire (job 2), arrow flight, hit, miss and the following camera (job 3), wind (job 8).
public class AreaETests : EngineTest
{
    public AreaETests()
    {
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

    // The player with `bullets` in the sniper rifle (weapon 3: attack 35, clip 5, reload 2 s).
    private static PlayerInfo Player(int bullets)
    {
        new PlayerProxy().Initialize(new LocalIOManager());
        PlayerInfo player = new PlayerInfo { WeaponInUseCS = 3 };
        player.WeaponsBullets[3] = bullets;
        return player;
    }

    // The rifle's bullet prefab as the game ships it: head, centre, body and flight animation.
    private static void BulletPrefab()
    {
        GameObject prefab = (GameObject)Resources.Load("Prefabs/bullet/bullet_01");
        ArrowObject arrow = prefab.AddComponent<ArrowObject>();
        arrow.arrowHeader = Child<Transform>(prefab, "Header");
        arrow.arrowCenter = Child<Transform>(prefab, "Center");
        arrow.arrowRigid = Child<Rigidbody>(prefab, "Body");
        arrow.arrowAnim = prefab.AddComponent<Animation>();
    }

    // The battle scene's shooter: input panel, cameras, arms, the arrow on the bow, the shot and
    // the camera that follows shots; started with the player as the battle's start does.
    private static Shooter ShooterScene(PlayerInfo player, Action<Shooter.Shoot_Status> onStatus)
    {
        BulletPrefab();
        new GameObject("Aim").AddComponent<AimController>();
        new GameObject("Crosshair").AddComponent<CrosshairObject>();
        GameObject go = new GameObject("Shooter");
        go.SetActive(false);
        Shooter shooter = go.AddComponent<Shooter>();
        shooter.input = Child<InputManager>(go, "Input");
        Camera eye = Child<Camera>(go, "Eye");
        Set(shooter, "eyeCamera", eye);
        Set(shooter, "gunCamera", Child<Camera>(go, "Gun"));
        shooter.cameraShakeEffect = Child<CameraShakeEffect>(go, "Shake");
        shooter.cameraShakeEffect.mainCamera = eye;
        shooter.armCtrl = Child<ArmController>(go, "Arm");
        Set(shooter, "FxShootReady", Child<DelayDisable>(go, "ReadyLight"));
        Set(shooter, "mArrowObj", Child<ArrowObject>(go, "Arrow"));
        shooter.mRoleAttack = Child<RoleAttack>(go, "Attack");
        shooter.mRoleAttack.roleShot = new GameObject("Shot");
        shooter.camTrack = new GameObject("TrackCamera").AddComponent<Camera>().gameObject.AddComponent<LocalMoveCamera>();
        go.SetActive(true);
        shooter.OnStatusChanged += onStatus;
        bool ready = false;
        shooter.SetPlayer(GameType.TargetPractice, player, new GameObject("Field").AddComponent<FieldManager>(), null, () => ready = true);
        Assert.True(ready);
        // The scene's first second: the bullets load.
        EngineLoop.Run(30);
        return shooter;
    }

    // A drag of dx pixels from the screen centre, one frame of aiming, then the release.
    private static void DragAndRelease(Shooter shooter, float dx)
    {
        shooter.input.OnPointerDown(Pointer(640f, 360f));
        shooter.input.OnDrag(Pointer(640f + dx, 360f));
        EngineLoop.RunFrame();
        shooter.input.OnPointerUp(Pointer(640f + dx, 360f));
    }

    // Jobs 2 and 3: a drag of 300 px right turns the aim 30 degrees onto the side target, which
    // loses the rifle's attack; the camera follows the bullet and comes back once the rifle has
    // reloaded (2 s); a drag back left then hits the target ahead, followed again.
    [Fact]
    public void EachDragAimsItsShotTheHitTakesTheAttackAndTheReloadWaits()
    {
        Assert.Null(ArrowManager.getInstance(999, 1));
        TargetObject ahead = Target(new Vector3(0f, 0f, 20f));
        TargetObject side = Target(new Vector3(10f, 0f, 17.32f));
        PlayerInfo player = Player(5);
        Shooter.Shoot_Status status = Shooter.Shoot_Status.Disable;
        Shooter shooter = ShooterScene(player, s => status = s);
        Assert.Equal(Shooter.Shoot_Status.Idle, status);
        Vector3 camStart = shooter.camTrack.transform.position;

        foreach ((float dx, TargetObject hit) in new[] { (300f, side), (-300f, ahead) })
        {
            DragAndRelease(shooter, dx);
            Assert.Equal(Shooter.Shoot_Status.Loosing, status);
            Assert.Same(hit, AimController.Instance.pointcrossTarget);
            EngineLoop.Run(10);
            Assert.NotEqual(camStart, shooter.camTrack.transform.position);
            EngineLoop.Run(20);
            Assert.Equal(65, hit.life);
            Assert.Equal(Shooter.Shoot_Status.Loosing, status);
            EngineLoop.Run(60);
            Assert.Equal(Shooter.Shoot_Status.Idle, status);
            Assert.Equal(camStart, shooter.camTrack.transform.position);
        }
        Assert.Equal(65, ahead.life);
        Assert.Equal(3, player.WeaponsBullets[3]);
        Assert.Equal(35, shooter.statistic.getCurRound().hitDamage);
    }

    // An arm that fires three bullets a shot, with two bullets left, fires both and no more: the
    // target takes two attacks.
    [Fact]
    public void ABurstFiresTheArmsBulletsWhileTheMagazineHasThem()
    {
        TargetObject ahead = Target(new Vector3(0f, 0f, 20f));
        PlayerInfo player = Player(2);
        Shooter shooter = ShooterScene(player, s => { });
        shooter.armCtrl.bulletsInOneShoot = 3;
        shooter.armCtrl.oneBulletShootDelay = 0.1f;
        DragAndRelease(shooter, 0f);
        EngineLoop.Run(60);
        Assert.Equal(0, player.WeaponsBullets[3]);
        Assert.Equal(30, ahead.life);
    }

    [Fact]
    public void EmptyMagazineDoesNotDrawAndCancelButtonDropsTheShot()
    {
        PlayerInfo player = Player(0);
        Shooter.Shoot_Status status = Shooter.Shoot_Status.Disable;
        Shooter shooter = ShooterScene(player, s => status = s);

        // No bullet: the press is refused and the release fires nothing.
        shooter.input.OnPointerDown(Pointer(640f, 360f));
        Assert.Equal(Shooter.Shoot_Status.Idle, status);
        shooter.input.OnPointerUp(Pointer(640f, 360f));
        EngineLoop.Run(60);
        Assert.Null(shooter.statistic.getCurRound());

        // A bullet, drawn, then the cancel button: back to idle, the bullet kept, no shot.
        player.WeaponsBullets[3] = 1;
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
        Assert.Equal(1, player.WeaponsBullets[3]);
    }

    private static UIWind_Indicator WindIndicator(out Text number)
    {
        GameObject go = new GameObject("Wind");
        go.SetActive(false);
        UIWind_Indicator ui = go.AddComponent<UIWind_Indicator>();
        Set(ui, "mAnimation", Child<Animation>(go, "Anim"));
        number = Child<Text>(go, "Num");
        Set(ui, "txt_WindNum", number);
        Set(ui, "img_Indicator", Child<Image>(go, "Indicator"));
        Set(ui, "anchor", Child<Transform>(go, "Anchor"));
        Set(ui, "anchorInd", Child<Transform>(go, "AnchorInd"));
        Set(ui, "windInitPos", Child<Transform>(go, "InitPos"));
        Set(ui, "windChange", Child<Text>(go, "Change"));
        go.SetActive(true);
        ui.OnInit();
        return ui;
    }

    // Job 8: the field's third round always blows (3 to 6), a fifth of it taken off by the chosen
    // mate's wind resistance; the strength left is shown, and a shot
    // straight ahead into the open (aimed 100 ahead, 100/60 s of flight) lands as far aside as the
    // wind carries it. A round the field has no row for is calm.
    [Fact]
    public void TheRoundsWindIsShownAndCarriesTheShotAside()
    {
        quarolio.FieldDataDefine field = quarolio.DBManager.Instance.Tables.GetFieldDataByID(1);
        WindManager wind = WindManager.Instance;
        DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect = 2;
        wind.Init(1);
        wind.CalcWind(WindManager.GetRoundFactor(field, 3));
        Vector3 blow = wind.realWindWithBuff;
        Assert.InRange(wind.realWind.magnitude, 3f, 6f);
        Assert.Equal(0.8f * wind.realWind.magnitude, blow.magnitude, 3);

        UIWind_Indicator ui = WindIndicator(out Text number);
        ui.showWindUI(wind.realWind, blow);
        Assert.Equal(Math.Round(blow.magnitude, 1).ToString(), number.text);

        Shooter shooter = ShooterScene(Player(1), s => { });
        DragAndRelease(shooter, 0f);
        EngineLoop.Run(60);
        ShootData shot = shooter.statistic.getCurRound();
        Vector3 aside = shot.pps.result_nowind - shot.targetWPos;
        Assert.Equal(blow.x * 100f / 60f, aside.x, 1);
        Assert.Equal(blow.z * 100f / 60f, aside.z, 1);

        wind.CalcWind(WindManager.GetRoundFactor(field, 9));
        Assert.Equal(Vector3.zero, wind.realWindWithBuff);
        DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect = 0;
    }
}
