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

    // A target box at a point, one life.
    private static TargetObject Target(Vector3 pos)
    {
        GameObject go = new GameObject("Target");
        go.transform.position = pos;
        go.AddComponent<BoxCollider>();
        TargetObject target = go.AddComponent<TargetObject>();
        target.life = 1;
        return target;
    }

    // The player with `bullets` in the bow (weapon 1), aiming at the target.
    private static PlayerInfo Player(int bullets, TargetObject target)
    {
        new PlayerProxy().Initialize(new LocalIOManager());
        PlayerInfo player = new PlayerInfo { WeaponInUseCS = 1 };
        player.WeaponsBullets[1] = bullets;
        player.pTarget = target.gameObject;
        return player;
    }

    // The battle scene's shooter: input panel, cameras, arms, the arrow on the bow and the shot.
    private static Shooter ShooterScene()
    {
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
        go.SetActive(true);
        return shooter;
    }

    private static Shooter.Shoot_Status Ready(Shooter shooter, PlayerInfo player, Func<Shooter.Shoot_Status> status)
    {
        bool ready = false;
        shooter.SetPlayer(GameType.TargetPractice, player, new GameObject("Field").AddComponent<FieldManager>(), null, () => ready = true);
        Assert.True(ready);
        return status();
    }

    [Fact]
    public void DragAndReleaseFiresOneShotAtTheTargetAndReturnsToIdle()
    {
        TargetObject target = Target(new Vector3(0f, 0f, 20f));
        PlayerInfo player = Player(1, target);
        Shooter shooter = ShooterScene();
        Shooter.Shoot_Status status = Shooter.Shoot_Status.Disable;
        shooter.OnStatusChanged += s => status = s;
        Assert.Equal(Shooter.Shoot_Status.Idle, Ready(shooter, player, () => status));

        shooter.input.OnPointerDown(Pointer(640f, 360f));
        shooter.input.OnDrag(Pointer(640f, 460f, 100f));
        Assert.Equal(Shooter.Shoot_Status.Aiming, status);
        shooter.input.OnPointerUp(Pointer(640f, 460f));
        Assert.Equal(Shooter.Shoot_Status.Loosing, status);
        EngineLoop.Run(90);

        Assert.Equal(Shooter.Shoot_Status.Idle, status);
        ShootData shot = shooter.statistic.getCurRound();
        Assert.True(shot.pps.hited);
        Assert.Equal(20f, shot.pps.result_nowind.z, 0);
        Assert.Equal(0, player.WeaponsBullets[1]);
    }

    [Fact]
    public void EmptyMagazineDoesNotDrawAndCancelButtonDropsTheShot()
    {
        TargetObject target = Target(new Vector3(0f, 0f, 20f));
        PlayerInfo player = Player(0, target);
        Shooter shooter = ShooterScene();
        Shooter.Shoot_Status status = Shooter.Shoot_Status.Disable;
        shooter.OnStatusChanged += s => status = s;
        Ready(shooter, player, () => status);

        // No bullet: the press is refused and the release fires nothing.
        shooter.input.OnPointerDown(Pointer(640f, 360f));
        Assert.Equal(Shooter.Shoot_Status.Idle, status);
        shooter.input.OnPointerUp(Pointer(640f, 360f));
        EngineLoop.Run(60);
        Assert.Null(shooter.statistic.getCurRound());

        // A bullet, drawn, then the cancel button: back to idle, the bullet kept, no shot.
        player.WeaponsBullets[1] = 1;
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
        Assert.Equal(1, player.WeaponsBullets[1]);
    }

    // The arrow prefab as the game ships it: head, centre, body and flight animation.
    private static void ArrowPrefab()
    {
        GameObject prefab = (GameObject)Resources.Load("Prefabs/arrow/arrow_01");
        ArrowObject arrow = prefab.AddComponent<ArrowObject>();
        arrow.arrowHeader = Child<Transform>(prefab, "Header");
        arrow.arrowHeader.localPosition = new Vector3(0f, 0f, 0.5f);
        arrow.arrowCenter = Child<Transform>(prefab, "Center");
        arrow.arrowRigid = Child<Rigidbody>(prefab, "Body");
        arrow.arrowAnim = prefab.AddComponent<Animation>();
    }

    private static List<ArrowObject> Arrows(int count)
    {
        ArrowPrefab();
        ArrowManager manager = ArrowManager.getInstance(1, count);
        List<ArrowObject> arrows = new List<ArrowObject>();
        manager.getArrow(arrows.Add);
        EngineLoop.Run(5);
        Assert.Equal(count, arrows.Count);
        // The second arrow rides along as the first one's fake, under a quiver.
        arrows[0].InitFakeArrowArray(1);
        arrows[0].AddFakeArrow(arrows[1], new List<Transform> { new GameObject("Quiver").transform });
        arrows[0].gameObject.SetActive(true);
        return arrows;
    }

    private static ShootData Analysed(Vector3 from, Vector3 aim, TargetManager manager)
    {
        ShootData data = ShootData.GetData(from, aim, aim, Vector3.Lerp(from, aim, 0.5f), 1f, EnvMaterials.wood, HitObjectType.Target, 0);
        data.anaylise(manager);
        return data;
    }

    [Fact]
    public void ArrowFromTheManagerHitsTheTargetAndTheCameraFollows()
    {
        TargetObject target = Target(new Vector3(0f, 0f, 20f));
        TargetManager manager = TargetManager.Instance(null);
        ArrowObject arrow = Arrows(3)[0];
        LocalMoveCamera cam = new GameObject("TrackCamera").AddComponent<Camera>().gameObject.AddComponent<LocalMoveCamera>();

        ShootData data = Analysed(arrow.arrowHeader.position, target.transform.position, manager);
        Assert.Same(target, data.getFinalHitTarget().targetObject);
        arrow.Shoot(data, manager, 1f, cam);
        cam.OnTrackEx(data, arrow.arrowHeader, manager, target, true);
        EngineLoop.Run(30);

        Assert.True(target.isDeath);
        Assert.False(target.gameObject.activeSelf);
        Assert.InRange(cam.transform.position.z, 5f, 19f);
    }

    [Fact]
    public void ShotBesideTheTargetMissesAndUnknownArrowGivesNoManager()
    {
        Assert.Null(ArrowManager.getInstance(999, 1));

        TargetObject target = Target(new Vector3(0f, 0f, 20f));
        TargetManager manager = TargetManager.Instance(null);
        ArrowObject arrow = Arrows(2)[0];
        LocalMoveCamera cam = new GameObject("TrackCamera").AddComponent<Camera>().gameObject.AddComponent<LocalMoveCamera>();

        ShootData data = Analysed(arrow.arrowHeader.position, new Vector3(5f, 0f, 20f), manager);
        Assert.False(data.getHited);
        cam.OnTrackEx(data, arrow.arrowHeader, manager, null, true);
        // Busy: a second track is refused while the camera follows.
        cam.OnTrackEx(data, target.transform, manager, null, true);
        Assert.InRange(cam.transform.position.z, 0f, 5f);
        arrow.Shoot(data, manager, 1f, cam);
        EngineLoop.Run(30);

        Assert.Equal(1, target.life);
        Assert.False(arrow.gameObject.activeSelf);
        // The round over, the camera is back and takes the next track.
        cam.OnReset();
        cam.OnMiss();
        cam.OnTrackEx(data, target.transform, manager, null, true);
        Assert.Equal(20f, cam.transform.position.z, 0);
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

    [Fact]
    public void RoundWindIsDrawnFromTheSeedAndShownAsItsAngle()
    {
        RoundFactorGCfg windy = new RoundFactorGCfg { WindRate = 100, MinWindPower = 3, MaxWindPower = 3 };
        WindManager wind = WindManager.Instance;
        wind.Init(7);
        wind.CalcWind(windy);
        Vector3 first = wind.realWindWithBuff;
        Assert.Equal(3f, first.magnitude, 3);
        Assert.Equal(0f, first.y);

        UIWind_Indicator ui = WindIndicator(out Text number);
        ui.showWindUI(new Vector3(1f, 0f, 0f), new Vector3(1f, 0f, 0f));
        Assert.Equal("90", number.text);

        // The same seed gives the same wind; a calm round and a closed wind push nothing.
        wind.Init(7);
        wind.CalcWind(windy);
        Assert.Equal(first, wind.realWindWithBuff);
        wind.OnOpenOrCloseWind(true);
        Assert.Equal(Vector3.zero, wind.WindWithRotation(null));
        wind.OnOpenOrCloseWind(false);
        wind.CalcWind(new RoundFactorGCfg { WindRate = 0, MinWindPower = 3, MaxWindPower = 5 });
        Assert.Equal(Vector3.zero, wind.realWindWithBuff);
    }
}
