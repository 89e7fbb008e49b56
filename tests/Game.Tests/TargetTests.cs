using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// Targets and rounds, enemy AI, hit reactions, physics mini-games.
public class TargetTests : EngineTest
{
    public TargetTests()
    {
        // The target manager is a singleton that the game makes once per run.
        typeof(TargetManager).GetField("_tm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public override void Dispose()
    {
        base.Dispose();
        GameConfig.Instance.mMediator = null;
    }

    private static void Call(object owner, string name, params object[] args)
    {
        owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
    }

    // The practice battle of a challenge starts: its level's first round loads and shows.
    private static BaseShootView StartBattle(int challenge = 1) => PracticeBattleTests.MakeBattle(challenge);

    // A shot's result as the shooter records it where the flight reached part (none: open air).
    private static ShootResult Shot(Component part = null)
    {
        ShootResult sr = new ShootResult();
        sr.Setup(new ShootData.HitInfo { hited = part != null, hitTransform = part != null ? part.transform : null }, false, false, null, null, null, null);
        return sr;
    }

    // Level 2 (challenge 2's) has two rounds. Its battle shows round 0 (rows 1 and 2; row 1's prefab has a
    // spawn point); a shot takes the weapon's damage off a target's life; once round 0 is cleared
    // round 1 (row 2) loads and shows.
    [Fact]
    public void LevelRoundsLoadShowAndGiveWayAsTheyAreCleared()
    {
        GameObject prefab = Resources.Load<GameObject>("target/round_target");
        prefab.AddComponent<TargetNode>().spawn = Child(prefab, "spawn").transform;
        TargetManager manager = StartBattle(2).targetMgr;
        List<TargetObject> round = manager.GetRoundTargets(0);
        Assert.Equal(new[] { 1, 2 }, round.ConvertAll(t => t.NodeSelf.ID));
        Assert.True(round[0].gameObject.activeSelf && round[1].gameObject.activeSelf);
        Assert.Equal(2, manager.GetRemainEnemys(0));

        round[0].hitArrow(Shot(), new ShootData { hitDamage = 1 });
        round[1].hitArrow(Shot(), new ShootData { hitDamage = 2 });
        Assert.Equal(1, round[1].life);
        Assert.Equal(1, manager.GetRemainEnemys(0));
        Assert.Throws<KeyNotFoundException>(() => manager.GetRemainEnemys(1));

        round[1].hitArrow(Shot(), new ShootData { hitDamage = 2 });
        TargetObject next = Assert.Single(manager.GetRoundTargets(1));
        Assert.Equal(2, next.NodeSelf.ID);
        Assert.Equal(1, next.Round);
        Assert.True(next.gameObject.activeSelf);
        Assert.Equal(1, manager.GetRemainEnemys(1));
    }

    // An enemy with two path points walks to the second and strikes once: a fifth of the
    // player's health comes off and the striker leaves.
    [Fact]
    public void EnemyWalksItsPathAndStrikesOnce()
    {
        PracticeShootView view = (PracticeShootView)StartBattle();
        EnemyPathfinding path = new GameObject("path").AddComponent<EnemyPathfinding>();
        PathPointInfo first = new GameObject("p1").AddComponent<PathPointInfo>();
        PathPointInfo second = new GameObject("p2").AddComponent<PathPointInfo>();
        first.transform.position = new Vector3(0f, 0f, 4f);
        second.transform.position = new Vector3(4f, 0f, 8f);
        Set(path, "attackPoints", new List<PathPointInfo> { first, second });

        GameObject go = new GameObject("enemy");
        go.AddComponent<NavMeshAgent>();
        Animator animator = go.AddComponent<Animator>();
        TargetObject target = go.AddComponent<TargetObject>();
        target.life = 1;
        EnemyCtrl enemy = go.AddComponent<EnemyCtrl>();
        enemy.pathfinding = path;
        enemy.OnInit();
        Assert.True(enemy.isFindingPath);
        EngineLoop.Run(300);

        Assert.False(enemy.isFindingPath);
        Assert.True(Vector3.Distance(go.transform.position, second.transform.position) <= 3f);
        Assert.Equal((sbyte)EnemyCtrl.EnemyStateAni.Attack, enemy.fsmManager.curStateIndex);
        Assert.True(animator.GetBool("Attack"));
        Assert.True(go == null);
        EngineLoop.Run(30);
        Assert.Equal(80, PracticeBattleTests.Pro(view).hp);
    }

    private static ZombieBeAttackContrl MakeZombie(out MeshRenderer legMesh, out Collider legCollider)
    {
        GameObject go = new GameObject("zombie");
        ZombieBeAttackContrl zombie = go.AddComponent<ZombieBeAttackContrl>();
        zombie.Control = new GameObject("control").AddComponent<Control>();
        zombie.Control.Animation = zombie.Control.gameObject.AddComponent<Animator>();
        go.AddComponent<TargetObject>().life = 20;
        // The prefab's bottom and head colliders, which the zombie switches off as it goes.
        new GameObject("BottomCollider").AddComponent<BoxCollider>().transform.SetParent(go.transform);
        Transform bone = go.transform;
        foreach (string name in new[] { "Bip001", "Bip001 Pelvis", "Bip001 Spine", "Bip001 Spine1", "Bip001 Neck", "Bip001 Head" })
        {
            Transform next = new GameObject(name).transform;
            next.SetParent(bone);
            bone = next;
        }
        bone.gameObject.AddComponent<BoxCollider>();
        GameObject leg = new GameObject("LeftLeg");
        leg.transform.SetParent(go.transform);
        legMesh = leg.AddComponent<MeshRenderer>();
        GameObject legCol = new GameObject("Leg1");
        legCol.transform.SetParent(leg.transform);
        legCollider = legCol.AddComponent<BoxCollider>();
        return zombie;
    }

    // A leg shot three times (the challenge config's MonsterFootSup) drops the leg: at two
    // hits it is marked, at three its meshes are gone. Each weapon hit sends a rebound bullet.
    [Fact]
    public void LegShotToItsLimitDropsTheLeg()
    {
        ZombieBeAttackContrl zombie = MakeZombie(out MeshRenderer legMesh, out Collider legCollider);
        TargetObject target = zombie.GetComponent<TargetObject>();

        target.hitArrow(Shot(legCollider), new ShootData { hitDamage = 1 });
        target.hitArrow(Shot(legCollider), new ShootData { hitDamage = 1 });
        Assert.Equal(2, zombie.beAttackedCount[ZombieBeAttackContrl.ColliderTag.LegLeft]);
        Assert.True(legMesh.enabled);
        Assert.Equal(0.2f, legMesh.material.GetFloat("Progress"));

        target.hitArrow(Shot(legCollider), new ShootData { hitDamage = 1 });
        Assert.False(legMesh.enabled);
        Assert.Equal(17, target.life);
        Assert.Equal(new Vector3(0f, 0f, -10f), UnityEngine.Object.FindObjectOfType<Rigidbody>().velocity);

        // A plate of the outer shell that is hit falls off.
        zombie.partsOuterRoot = new GameObject("Shell");
        Transform plate = new GameObject("Plate").transform;
        plate.SetParent(zombie.partsOuterRoot.transform);
        target.hitArrow(Shot(plate), new ShootData { hitDamage = 1 });
        Assert.Null(plate.parent);
        Assert.True(plate.GetComponent<Rigidbody>().useGravity);
    }

    // A zombie shot dead in the boss head breaks apart (its pieces go free) and gives the
    // zone's boss fragments (FragmentConfig KillBoss0); a blast kill flings its pieces, gravity off.
    [Fact]
    public void ZombieDeathBreaksItApartAndDropsFragments()
    {
        GlobalDataManager.fragment = 0;
        Rigidbody[] pieces = new Rigidbody[2];
        ZombieBeAttackContrl[] zombies = new ZombieBeAttackContrl[2];
        for (int i = 0; i < 2; i++)
        {
            zombies[i] = MakeZombie(out _, out _);
            zombies[i].partsOuterRoot = Child(zombies[i].gameObject, "Outer");
            zombies[i].partsInnerRoot = Child(zombies[i].gameObject, "Inner");
            pieces[i] = Child(zombies[i].partsInnerRoot, "piece").AddComponent<Rigidbody>();
            pieces[i].gameObject.AddComponent<BoxCollider>();
            pieces[i].isKinematic = true;
        }
        EngineLoop.RunFrame();

        zombies[0].GetComponent<TargetObject>().hitArrow(Shot(new GameObject("x15-1.ManHead").AddComponent<BoxCollider>()), new ShootData { hitDamage = 20 });
        Assert.False(pieces[0].isKinematic);
        Assert.True(pieces[0].useGravity);
        Assert.Equal(5, GlobalDataManager.fragment);

        zombies[1].GetComponent<TargetObject>().hitArrow(Shot(), new ShootData { hitDamage = 20, damageType = DamageType.EXPLOSION });
        Assert.True(zombies[1].hasBeenBoomKilled);
        Assert.False(pieces[1].isKinematic || pieces[1].useGravity);
    }

    // The time bomb counts its time down on screen and blows up when it runs out; a shot
    // that takes a bomb's last life blows it up at once.
    [Fact]
    public void TimeBombCountsDownAndExplodes()
    {
        TimeBombTarget shotBomb = new GameObject("shot bomb").AddComponent<TimeBombTarget>();
        GameObject shotChunk = new GameObject("shot chunk");
        shotChunk.SetActive(false);
        shotBomb.Chunks = new[] { shotChunk };
        shotBomb.bombPars = new ParticleSystem[0];
        shotBomb.gameObject.AddComponent<TargetObject>().life = 1;
        shotBomb.GetComponent<TargetObject>().hitArrow(Shot(), new ShootData { hitDamage = 1 });
        Assert.True(shotChunk.activeSelf);

        GameObject go = new GameObject("bomb");
        TimeBombTarget bomb = go.AddComponent<TimeBombTarget>();
        GameObject chunk = new GameObject("chunk");
        chunk.SetActive(false);
        bomb.Chunks = new[] { chunk };
        bomb.HidingObjs = new GameObject[0];
        bomb.bombPars = new ParticleSystem[0];
        bomb.TimeText = new GameObject("text").AddComponent<Text>();
        bomb.clock = new GameObject("clock").AddComponent<Image>();
        bomb.clock.gameObject.SetActive(false);
        bomb.time = 2f;

        EngineLoop.Run(45);
        Assert.Equal("00", bomb.TimeText.text);
        Assert.True(bomb.clock.gameObject.activeSelf);
        Assert.False(chunk.activeSelf);

        EngineLoop.Run(30);
        Assert.True(chunk.activeSelf);
        EngineLoop.Run(40);
        Assert.True(bomb == null);
    }

    // A block of 3 lives stands two shots; the third crushes it into falling pieces and
    // scores it. It is oil: its blast kills the level's target 2 away.
    [Fact]
    public void ShotCrushesABlockIntoPiecesAndScores()
    {
        TargetObject levelTarget = StartBattle().targetMgr.GetRoundTargets(0)[0];
        ShootMediator mediator = GameConfig.Instance.mMediator;
        GameObject go = new GameObject("block");
        go.transform.position = levelTarget.transform.position + Vector3.back * 2f;
        PhysicPlayBreakCtrl block = go.AddComponent<PhysicPlayBreakCtrl>();
        block.elementType = PhysicPlayBreakCtrl.PhysicElementType.Oil;
        block.model = new GameObject("model");
        block.model.transform.SetParent(go.transform);
        block.partsModel = new GameObject("parts");
        block.partsModel.transform.SetParent(go.transform);
        block.partsModel.SetActive(false);
        GameObject piece = new GameObject("piece");
        piece.transform.SetParent(block.partsModel.transform);
        TargetObject target = go.AddComponent<TargetObject>();
        target.life = 3;

        target.hitArrow(Shot(), new ShootData { hitDamage = 1 });
        target.hitArrow(Shot(), new ShootData { hitDamage = 1 });
        Assert.True(block.model.activeSelf);
        Assert.Null(piece.GetComponent<Rigidbody>());
        target.hitArrow(Shot(), new ShootData { hitDamage = 1 });
        Rigidbody body = piece.GetComponent<Rigidbody>();
        Assert.False(block.model.activeSelf);
        Assert.True(block.partsModel.activeSelf);
        Assert.False(body.isKinematic);
        Assert.Equal(1, mediator.killCount);
        Assert.True(target.isDeath);
        Assert.True(levelTarget.isDeath);

        EngineLoop.Run(120);
        Assert.True(piece == null);
    }

    // A block dropped onto something breaks where it lands when it lands fast enough (a
    // soft landing leaves it whole).
    [Fact]
    public void FallingBlockBreaksOnAHardLanding()
    {
        StartBattle();
        ShootMediator mediator = GameConfig.Instance.mMediator;
        GameObject go = new GameObject("block");
        Rigidbody body = go.AddComponent<Rigidbody>();
        PhysicPlayBreakCtrl block = go.AddComponent<PhysicPlayBreakCtrl>();
        block.poundSpeed = 2f;
        block.partsModel = new GameObject("parts");
        new GameObject("piece").transform.SetParent(block.partsModel.transform);
        go.AddComponent<TargetObject>();
        GameObject handlerGo = new GameObject("handler");
        handlerGo.SetActive(false);
        handlerGo.AddComponent<PhysicPlayDropBreakHandler>().breakCtrl = block;
        Rigidbody falling = handlerGo.AddComponent<Rigidbody>();
        falling.velocity = Vector3.down * 1f;
        handlerGo.SetActive(true);
        Collision hitBox = new Collision();
        typeof(Collision).GetProperty("collider").SetValue(hitBox, new GameObject("box").AddComponent<BoxCollider>());

        Call(handlerGo.GetComponent<PhysicPlayDropBreakHandler>(), "OnCollisionEnter", hitBox);
        Assert.Equal(0, mediator.killCount);
        falling.velocity = Vector3.down * 5f;
        Call(handlerGo.GetComponent<PhysicPlayDropBreakHandler>(), "OnCollisionEnter", hitBox);
        Assert.NotNull(block.partsModel.transform.GetChild(0).GetComponent<Rigidbody>());
        Assert.Equal(1, mediator.killCount);
    }

    // A block that strikes something fast enough opens its row (its model falls); a
    // platform moves its children along with it, and a ping-pong one brings them back the way it went.
    [Fact]
    public void StruckBlockOpensItsRowAndAPlatformCarriesItsChildren()
    {
        PhysicPlayBreakCtrl block = new GameObject("block").AddComponent<PhysicPlayBreakCtrl>();
        block.gameObject.AddComponent<TargetData>().targetDataID = 7;
        block.model = new GameObject("model");
        block.model.transform.SetParent(block.transform);
        Rigidbody model = block.model.AddComponent<Rigidbody>();
        model.isKinematic = true;
        GameObject handlerGo = new GameObject("handler");
        handlerGo.SetActive(false);
        PhysicPlayCollusionHandler handler = handlerGo.AddComponent<PhysicPlayCollusionHandler>();
        handler.breakCtrl = block;
        handler.openRigiSpeed = 2f;
        handler.dropGroundSpeed = 100f;
        Rigidbody falling = handlerGo.AddComponent<Rigidbody>();
        handlerGo.SetActive(true);
        falling.velocity = Vector3.down;
        Call(handler, "OnCollisionEnter", new Collision());
        Assert.True(model.isKinematic);
        falling.velocity = Vector3.down * 3f;
        Call(handler, "OnCollisionEnter", new Collision());
        Assert.False(model.isKinematic);

        GameObject platform = new GameObject("platform");
        Transform rider = new GameObject("rider").transform;
        rider.SetParent(platform.transform);
        rider.position = new Vector3(0f, 1f, 0f);
        PhysicPlayMoveCtrl move = platform.AddComponent<PhysicPlayMoveCtrl>();
        move.moveDestPos = new Vector3(4f, 0f, 0f);
        move.during = 1f;
        move.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        EngineLoop.Run(90);
        Assert.Equal(new Vector3(4f, 1f, 0f), rider.position);

        PhysicPlayMoveCtrl pingPong = new GameObject("pingPong").AddComponent<PhysicPlayMoveCtrl>();
        Transform passenger = new GameObject("passenger").transform;
        passenger.SetParent(pingPong.transform);
        pingPong.moveDestPos = new Vector3(4f, 0f, 0f);
        pingPong.during = 1f;
        pingPong.ballMoveType = PhysicPlayMoveCtrl.MoveType.PingPang;
        pingPong.animationCurve = move.animationCurve;
        EngineLoop.Run(45);
        Assert.InRange(passenger.position.x, 1f, 3f);
    }

    // A shot pushes a physics enemy off its pose and the one that takes its last life
    // leaves it limp, then gone; a shot frees a gavelock to swing on its hinge.
    [Fact]
    public void PhysicsEnemyFallsOnItsLastLifeAndAGavelockSwings()
    {
        PhysicPlayEnemyCtrl enemy = new GameObject("enemy").AddComponent<PhysicPlayEnemyCtrl>();
        Animator animator = enemy.gameObject.AddComponent<Animator>();
        enemy.mainRigi = enemy.gameObject.AddComponent<Rigidbody>();
        enemy.mainRigi.isKinematic = true;
        ShootResult sr = new ShootResult { targetPos = new Vector3(0, 0, -1) };

        enemy.Shot(sr, new ShootData(), 1);
        Assert.False(enemy.mainRigi.isKinematic);
        Assert.True(animator.enabled);
        enemy.Shot(sr, new ShootData(), 0);
        Assert.False(animator.enabled);
        EngineLoop.Run(200);
        Assert.True(enemy == null);

        PhysicPlayGavelockCtrl gavelock = new GameObject("gavelock").AddComponent<PhysicPlayGavelockCtrl>();
        gavelock.modelRigi = new GameObject("model").AddComponent<Rigidbody>();
        gavelock.modelRigi.isKinematic = true;
        gavelock.Shot(sr, new ShootData(), 0);
        Assert.False(gavelock.modelRigi.isKinematic);
    }

    // The rules the loading rests on: id lists parse by ';' and ',' and refuse a gap; a level
    // loads only the rows of its own round; a round past the loaded ones has no list to count.
    [Fact]
    public void TargetListsAndRoundRulesHold()
    {
        List_String_Factory lists = List_String_Factory.Parse("1,2;3");
        Assert.Equal(new[] { 1, 2, 3 }, lists.items);
        Assert.Equal(3, new List<List_String_Factory.Ids>(lists)[1].getOnlyItem());
        Assert.Null(List_String_Factory.Parse("12,,13"));

        TargetManager manager = StartBattle().targetMgr;
        Assert.Equal(1, manager.GetRemainEnemys(0));
        Assert.Null(manager.FindObject(0, 2));
        manager.FindObject(0, 1).hitArrow(Shot(), new ShootData { hitDamage = 1 });
        Assert.Equal(0, manager.GetRemainEnemys(0));
        Assert.Throws<KeyNotFoundException>(() => manager.GetRemainEnemys(1));
    }

    // Hits that do not kill: an enemy body shot with life left stops it and counts a hit only;
    // a time bomb ignores other results; a broken block is not scored twice; an unlisted
    // collider on a zombie counts nowhere.
    [Fact]
    public void HitsThatDoNotKillLeaveTheTargetStanding()
    {
        StartBattle();
        ShootMediator mediator = GameConfig.Instance.mMediator;
        GameObject go = new GameObject("enemy");
        go.AddComponent<NavMeshAgent>();
        Animator animator = go.AddComponent<Animator>();
        TargetObject enemyTarget = go.AddComponent<TargetObject>();
        enemyTarget.life = 3;
        EnemyCtrl enemy = go.AddComponent<EnemyCtrl>();
        enemy.OnInit();
        enemyTarget.hitArrow(Shot(), new ShootData { hitDamage = 1 });
        Assert.False(enemy.isFindingPath);
        Assert.False(animator.GetBool("NoneIsDie"));
        Assert.Equal(1, mediator.hitCount);
        Assert.Equal(0, mediator.killCount);

        TimeBombTarget bomb = new GameObject("bomb").AddComponent<TimeBombTarget>();
        bomb.Shot(new ShootResult(), new ShootData(), 1);
        EngineLoop.Run(40);
        Assert.True(bomb != null);

        PhysicPlayBreakCtrl block = new GameObject("block").AddComponent<PhysicPlayBreakCtrl>();
        block.partsModel = new GameObject("parts");
        block.Shot(Shot(), new ShootData(), 0);
        block.Shot(Shot(), new ShootData(), 0);
        Assert.Equal(1, mediator.killCount);

        ZombieBeAttackContrl zombie = MakeZombie(out MeshRenderer legMesh, out Collider legCollider);
        int bodies = UnityEngine.Object.FindObjectsOfType<Rigidbody>().Length;
        zombie.Shot(Shot(new GameObject("Tail").AddComponent<BoxCollider>()), new ShootData { damageType = DamageType.EXPLOSION }, 5);
        Assert.Empty(zombie.beAttackedCount);
        Assert.Equal(bodies, UnityEngine.Object.FindObjectsOfType<Rigidbody>().Length);
    }
}
