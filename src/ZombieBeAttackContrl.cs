/*
 * Handles hits and death for a zombie built from breakable pieces, on top of AnimationPlayer's own
 * hit and death. Each hit counts strikes per body region from the collider's name, fading and then
 * hiding arm and leg meshes as configured limits come near. Weapon hits also play sounds, knock
 * struck pieces off the outer shell and spawn a deflected bullet effect. On death, an explosion
 * kill pushes every piece apart with random force, while any other kill frees the pieces to fall;
 * fragments may then be granted from the fragment config. Start records each piece's local pose,
 * and the explosion uses it to restore rotations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DragonU3DSDK;
using DragonU3DSDK.Asset;
using Framework.UIGraphics;
using UnityEngine;
using UnityEngine.UI;

public class ZombieBeAttackContrl : AnimationPlayer
{
    private const string woodBreakSound = "enemy_explosion_01";
    /// <summary>
    /// Pieces under this root come off one at a time under weapon hits; this root and
    /// partsInnerRoot must both be set for the break-open death.
    /// </summary>
    public GameObject partsOuterRoot;
    public GameObject partsInnerRoot;
    public AudioSource[] splashSounds;

    //zombieX死亡时才放的爆炸音效
    [Tooltip("爆炸音效")]
    public AudioSource explodeSound;

    //zombieX 被击中时播放的音效
    [Tooltip("受到攻击音效")]
    public AudioSource attackedSound;

    [Tooltip("索引0为正常，1为过于靠近时")]
    public AudioClip[] mAudioClips;

    //zombieY随机音效
    public AudioSource zombieYell;
    /// <summary>
    /// Base push for an explosion kill, scaled for each piece by a random factor in OtherExplode.
    /// </summary>
    public float defaultExplosionForce;
    public GameObject deathFx;

    /// <summary>
    /// Set when an explosion kill is handled; nothing in this class clears it.
    /// </summary>
    [HideInInspector]
    public bool hasBeenBoomKilled;

    private bool useBreakEffect;
    /// <summary>
    /// Filled in Start from every child rigidbody, inactive ones included, and keyed by transform;
    /// OtherExplode looks rotations up here.
    /// </summary>
    private Dictionary<Transform, Vector3> mOrigPositions;
    private Dictionary<Transform, Quaternion> mOrigRotations;
    public float woodScale;

    //每个碰撞体被打中的次数
    public Dictionary<ColliderTag, int> beAttackedCount = new Dictionary<ColliderTag, int>();

    private float timer;
    private float timeLimit;

    /// <summary>
    /// Read from config on every access: the multiplayer battle table when W2UIManager is in
    /// multiple mode, otherwise the challenge enemy table, with MonsterFootSup parsed as an int
    /// each time.
    /// </summary>
    private int legAttackLimit
    {
        get
        {
            return W2UIManager.instance.isMultiple
                ? CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.M_BATTLE_NEW_CONFIG)["MonsterFootSup"])
                : CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.CHALLENGE_NEW_ENEMY_CONFIG)["MonsterFootSup"]);
        }
    }

    /// <summary>
    /// Same source choice as legAttackLimit, reading MonsterArmSup.
    /// </summary>
    private int armAttackLimit
    {
        get
        {
            return W2UIManager.instance.isMultiple
                ? CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.M_BATTLE_NEW_CONFIG)["MonsterArmSup"])
                : CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.CHALLENGE_NEW_ENEMY_CONFIG)["MonsterArmSup"]);
        }
    }

    /// <summary>
    /// Must run before OtherExplode, which reads the rotations recorded here.
    /// </summary>
    void Start()
    {
        // Where each piece sits in one piece, which it takes again as it flies apart.
        mOrigPositions = new Dictionary<Transform, Vector3>();
        mOrigRotations = new Dictionary<Transform, Quaternion>();
        // Passing true includes inactive children, so hidden pieces are recorded too.
        foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>(true))
        {
            mOrigPositions[body.transform] = body.transform.localPosition;
            mOrigRotations[body.transform] = body.transform.localRotation;
        }
        // Without sprite renderers, Start stops here and skips both the sorting orders and the
        // collider shutdown below.
        if (spriteRenderers == null)
        {
            return;
        }
        else
        {
            for (int i = 0; i < spriteRenderers.Length; ++i)
            {
                SpriteRenderer spriteRenderer = spriteRenderers[i];
                // Orders 100, 101, 102 and so on follow array order, so later renderers draw on
                // top.
                spriteRenderer.sortingOrder = 100 + i;
            }
            // The bottom and head colliders are turned off here at start as well as in OnDestroy.
            CloseColliderOnDie();
        }
    }

    void Update()
    {
        if ((Control != null) && (Control.targetBG != null) && (partsInnerRoot != null))
        {
            // Distance is measured in the x-y plane only because z is zeroed: a target 10 units
            // away in x and 20 in z counts as 10, which is close. Within 14 units every direct
            // child moves to local z 5 and the inner root to local z 7.
            Vector3 v = Control.targetBG.transform.position - partsInnerRoot.transform.position;
            v.z = 0;
            float d = v.magnitude;
            if (d <= 14)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    Transform child = transform.GetChild(i);
                    child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, 5);
                    partsInnerRoot.transform.localPosition = new Vector3(partsInnerRoot.transform.localPosition.x,
                        partsInnerRoot.transform.localPosition.y, 7);
                }
            }

            // This runs every frame while a target exists, so the yell's 1-in-1000 chance is taken
            // once per frame.
            PlayYellSound();
        }
    }

    /// <summary>
    /// The struck region is counted for every damage type; only weapon damage adds the sounds, the
    /// shell drop and the deflected bullet, and the base class then applies the hit.
    /// </summary>
    protected override float hit(ShootResult sr, ShootData data, int life)
    {
        StaticAtkCount(sr);

        if (data.damageType == DamageType.WEAPON)
        {
            playHitAudio();

            _AttackedSound();

            //掉落零件
            AttackedDropDown(sr.hitTransform);
            //入射角
            Vector3 reflect_vec = PublicFunc.GetReflect(data._curBullet, Control);
            // Asks for one hit object; the callback points it along the outgoing reflection,
            // mapping the 2D x and y onto world x and z, detaches it, moves it to the Control's x
            // and z while keeping its own height, and hands it to Control.HitBullet.
            IEnumerator enumerator = PublicFunc.CreateHitObjects(1, null, (bulletObj) => {
                //出射角
                Vector3 direction = PublicFunc.GetReflect_out(reflect_vec);
                bulletObj.transform.forward = new Vector3(direction.x, 0, direction.y);
                bulletObj.transform.parent = null;
                bulletObj.transform.position = new Vector3(Control.transform.position.x, bulletObj.transform.position.y, Control.transform.position.z);

                Control.HitBullet(bulletObj);
            });
            // Runs the coroutine and each coroutine it yields to the end within this call rather
            // than over frames, so the hit object is ready before base.hit runs.
            while (enumerator.MoveNext())
            {
                IEnumerator hit_enumerator = enumerator.Current as IEnumerator;
                while (hit_enumerator.MoveNext())
                {
                }
            }
        }

        return base.hit(sr, data, life);
    }

    /// <summary>
    /// Maps the collider name to a body region: exact Head and Chest first, then the numbered arm,
    /// leg, chest and head names. For example Leg7 counts as LegLeft and Leg5 as LegRight. Names
    /// not listed, and a null collider, count nothing.
    /// </summary>
    private void StaticAtkCount(ShootResult sr)
    {
        if (sr._collider != null && sr._collider.name == "Head")
        {
            SetAttackCount(ColliderTag.Head, sr._collider);
        }
        else if (sr._collider != null && sr._collider.name == "Chest")
        {
            SetAttackCount(ColliderTag.Chest, sr._collider);
        }
        else if (sr._collider != null)
        {
            if (sr._collider.name == "Arm2" || sr._collider.name == "Arm1" || sr._collider.name == "Arm3" ||
                sr._collider.name == "Arm4")
            {
                SetAttackCount(ColliderTag.ArmLeft, sr._collider);
            }
            else if (sr._collider.name == "Arm5" || sr._collider.name == "Arm 6" || sr._collider.name == "Arm7"
                     || sr._collider.name == "Arm8")
            {
                SetAttackCount(ColliderTag.ArmRight, sr._collider);
            }
            else if (sr._collider.name == "Leg1" || sr._collider.name == "Leg2" || sr._collider.name == "Leg3" ||
                     sr._collider.name == "Leg4" || sr._collider.name == "Leg7")
            {
                SetAttackCount(ColliderTag.LegLeft, sr._collider);
            }
            else if (sr._collider.name == "Leg5" || sr._collider.name == "Leg6" || sr._collider.name == "Leg8" ||
                     sr._collider.name == "Leg9")
            {
                SetAttackCount(ColliderTag.LegRight, sr._collider);
            }
            else if (sr._collider.name == "Chest1" || sr._collider.name == "Chest2" || sr._collider.name == "Chest3" ||
                     sr._collider.name == "Chest4")
            {
                SetAttackCount(ColliderTag.Chest, sr._collider);
            }
            else if (sr._collider.name == "Head1" || sr._collider.name == "Head2" || sr._collider.name == "Head3" ||
                     sr._collider.name == "Head4")
            {
                SetAttackCount(ColliderTag.Head, sr._collider);
            }
        }
    }

    /// <summary>
    /// The first hit on a region only stores 1; later hits raise the count, and arm or leg regions
    /// then check their limit. At limit − 1 every mesh under the collider's parent gets Progress
    /// 0.2, and at the limit or above those meshes are hidden. With a leg limit of 4, hits 1 and 2
    /// change nothing, hit 3 sets Progress, and hit 4 onward hides the leg.
    /// </summary>
    private void SetAttackCount(ColliderTag colliderTag, Collider collider)
    {
        if (beAttackedCount.ContainsKey(colliderTag))
        {
            beAttackedCount[colliderTag]++;
            if (colliderTag == ColliderTag.LegLeft || colliderTag == ColliderTag.LegRight)
            {
                if (beAttackedCount[colliderTag] == legAttackLimit - 1)
                {
                    // Reading material gives each renderer its own material instance, so the
                    // change reaches only these pieces and not the shared asset.
                    foreach (var item in collider.transform.parent.GetComponentsInChildren<MeshRenderer>(true))
                    {
                        item.material.SetFloat("Progress", 0.2f);
                    }
                }
                else if (beAttackedCount[colliderTag] >= legAttackLimit)
                {
                    foreach (var item in collider.transform.parent.GetComponentsInChildren<MeshRenderer>(true))
                    {
                        item.enabled = false;
                    }
                }
            }
            if (colliderTag == ColliderTag.ArmLeft || colliderTag == ColliderTag.ArmRight)
            {
                if (beAttackedCount[colliderTag] == armAttackLimit - 1)
                {
                    foreach (var item in collider.transform.parent.GetComponentsInChildren<MeshRenderer>(true))
                    {
                        item.material.SetFloat("Progress", 0.2f);
                    }
                }
                else if (beAttackedCount[colliderTag] >= armAttackLimit)
                {
                    foreach (var item in collider.transform.parent.GetComponentsInChildren<MeshRenderer>(true))
                    {
                        item.enabled = false;
                    }
                }
            }
        }
        else
        {
            beAttackedCount.Add(colliderTag, 1);
        }
    }

    /// <summary>
    /// A blast kill blows the body apart and cuts straight to death; any other kill breaks it open
    /// and blends into death over 0.3 seconds (the animation only with a Control). The kill may
    /// drop fragments; base.death runs either way.
    /// </summary>
    protected override float death(ShootResult sr, ShootData data)
    {
        // A null data skips the blast branch and takes the break-open path.
        if (data != null && data.damageType == DamageType.EXPLOSION)
        {
            hasBeenBoomKilled = true;
            OtherExplode(defaultExplosionForce);
            if (Control != null)
                PlayDeathEffect(0f);
        }
        else
        {
            if (partsInnerRoot != null && partsOuterRoot != null)
                Explode();
            if (Control != null)
                Control.Animation.CrossFade(Animator.StringToHash("death"), 0.3f);
        }
        // Fragments depend on the struck collider, so a kill without one grants none.
        if (sr != null && sr._collider != null)
            MonsterDeadByType(sr, data);

        return base.death(sr, data);
    }

    //子弹爆炸
    private void PlayGoldFx()
    {
        // The reward label is only set up and animated when an object tagged Gold exists; it
        // starts at the zombie's screen position on the UI canvas.
        Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        GameObject reward = AssetUtility.Instantiate("Prefab/UI/FlyingReward", null);
        GameObject goldTotal = GameObject.FindWithTag("Gold");
        if (goldTotal != null)
        {
            Text text = reward.transform.GetChild(0).GetComponent<Text>();

            text.font = UIManager.instance.editFont;

            RectTransform rect = (RectTransform)text.transform.parent.transform;
            float startPosX = FindScreenRatio();

            // Moves the label's left edge by 100 units per unit of aspect ratio above 9:16: a
            // 1080x1920 screen gives 0 and no shift, while 1440x1920 gives 0.1875 and a shift of
            // 18.75.
            rect.offsetMin = new Vector2(rect.offsetMin.x - startPosX * 100, rect.offsetMin.y);

            // The amount comes from the current gold and level, not from this kill: gold 5200 at
            // level 3 shows +220.
            text.text = "+" + (GlobalDataManager.Gold - 1000 * GlobalDataManager.Level) / 10;
            Vector3 newScreenPos = Camera.main.WorldToScreenPoint(pos);
            Vector3 pointerSize = GetUICanvas().transform.root.gameObject.GetComponent<RectTransform>().sizeDelta;

            float height = pointerSize.y * PublicFunc.gameScreenPer.y;
            float width = pointerSize.x * PublicFunc.gameScreenPer.x;

            // Converts to canvas units measured from the screen centre: a point three quarters
            // across the screen lands at 0.25 times the scaled canvas width.
            Vector2 WorldObject_ScreenPosition = new Vector2(((newScreenPos[0] - (Screen.width * 0.5f)) / Screen.width) * width, ((newScreenPos[1] - (Screen.height * 0.5f)) / Screen.height) * height);

            reward.transform.SetParent(GetUICanvas().transform);
            reward.transform.localPosition = new Vector3(0, 0, 0) + new Vector3(WorldObject_ScreenPosition.x, WorldObject_ScreenPosition.y, 0.0f);

            reward.transform.localScale = new Vector3(1, 1, 1);

            // The label rises 150 units over 0.5 s, while the gold counter moves over 0.6 s to a
            // nested canvas child's position and shrinks to zero.
            TweenPosition.Begin(reward, 0.5f, new Vector3(0, 150, 0) + reward.transform.position);
            TweenPosition.Begin(goldTotal, 0.6f, GetUICanvas().transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.position);
            AnimationCurve curveS = new AnimationCurve(new Keyframe(0f, 1), new Keyframe(1, 0.4f));
            AnimationCurve curveS1 = new AnimationCurve(new Keyframe(0.5f, 1f), new Keyframe(1, 0.2f));
            TweenScale.Begin(reward, 0.6f, new Vector3(0.4f, 0.4f, 0.4f), curveS);
            TweenScale.Begin(goldTotal, 0.6f, new Vector3(0f, 0f, 0f), curveS1);
        }
    }

    /// <summary>
    /// Aspect ratio minus 9:16 (0.5625): zero on a 9:16 portrait screen and positive on wider ones.
    /// </summary>
    float FindScreenRatio()
    {
        return (float)Screen.width / (float)Screen.height - 0.5625F;
    }
    //死亡掉碎片
    private void MonsterDeadByType(ShootResult sr, ShootData data)
    {
        // The two boss head colliders grant the zone's KillBoss amount unless fragments already
        // stand at the zone's UpperLimit; any other collider rolls for a drop.
        if (sr._collider.name == "x15-1.ManHead" || sr._collider.name == "x15-2.ManHead")
        {
            if (GlobalDataManager.fragment >= CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["UpperLimit" + GlobalDataManager.battleZone]))
            {
                return;
            }
            GlobalDataManager.SaveFragment("+", CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["KillBoss" + GlobalDataManager.battleZone]));
            return;
        }
        // Rolls 0–99 and passes when the roll is at most the configured value, so a
        // FragmentProbability of 30 passes on 31 rolls in 100.
        if (UnityEngine.Random.Range(0, 100) <= CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["FragmentProbability" + GlobalDataManager.battleZone]))
        {
            // When the stage counter is a multiple of SimpleFragment, the grant is SimpleFragment
            // × SimpleFragmentMultiple, otherwise SimpleFragment alone. With 5, a multiple of 3
            // and a counter of 10, the grant is 15.
            if (Statistic.stageCounterCount % CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["SimpleFragment" + GlobalDataManager.battleZone]) == 0)
            {
                GlobalDataManager.SaveFragment("+", CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["SimpleFragment" + GlobalDataManager.battleZone]) * CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["SimpleFragmentMultiple" + GlobalDataManager.battleZone]));

                // After the grant the total is brought back down to the zone's UpperLimit if it
                // went past it.
                if (GlobalDataManager.fragment >= CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["UpperLimit" + GlobalDataManager.battleZone]))
                {
                    GlobalDataManager.fragment = CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["UpperLimit" + GlobalDataManager.battleZone]);
                }
            }
            else
            {
                GlobalDataManager.SaveFragment("+", CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["SimpleFragment" + GlobalDataManager.battleZone]));

                if (GlobalDataManager.fragment >= CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["UpperLimit" + GlobalDataManager.battleZone]))
                {
                    GlobalDataManager.fragment = CsvParser.ParseInt(ConfigManager.GetConfig(ConfigManager.FRAGMENT_CONFIG)["UpperLimit" + GlobalDataManager.battleZone]);
                }
            }
        }
    }

    /// <summary>
    /// Prefers the scene canvas, then the back canvas, and returns null when neither exists.
    /// </summary>
    private Canvas GetUICanvas()
    {
        if (UIManager.instance.mSceneCanvas != null)
        {
            return UIManager.instance.mSceneCanvas;
        }
        if (UIManager.instance.mSceneCanvasBack != null)
        {
            return UIManager.instance.mSceneCanvasBack;
        }
        return null;
    }

    //爆炸动画
    private void Explode()
    {
        {
            // Makes every rigidbody under the inner root, the outer root and the whole object
            // non-kinematic so physics moves the pieces, then enables the inner root's colliders
            // so its pieces can collide.
            Rigidbody[] rigidbodises = partsInnerRoot.GetComponentsInChildren<Rigidbody>(true);
            foreach (var rigbody in rigidbodises)
            {
                rigbody.isKinematic = false;
            }
        }

        //播放爆炸碎裂上部分
        {
            Rigidbody[] rigidbodises = partsOuterRoot.GetComponentsInChildren<Rigidbody>(true);
            foreach (var rigbody in rigidbodises)
            {
                rigbody.isKinematic = false;
            }
        }

        //播放爆炸碎裂下部分
        {
            Rigidbody[] rigidbodises = GetComponentsInChildren<Rigidbody>(true);
            foreach (var rigbody in rigidbodises)
            {
                rigbody.isKinematic = false;
            }
        }


        {
            Collider[] colliders = partsInnerRoot.GetComponentsInChildren<Collider>(true);
            foreach (var collider in colliders)
            {
                collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// 播放靠近怪死亡特效
    /// </summary>
    /// <param name="force"></param>
    private void OtherExplode(float force)
    {
        // Every child piece, inactive ones included, is set to world height 0.2, made
        // non-kinematic with gravity off, given its collider and a random relative push, and then
        // has the local rotation recorded in Start put back.
        Rigidbody[] rigibodyArray = GetComponentsInChildren<Rigidbody>(true);
        Collider[] colliders = GetComponentsInChildren<Collider>(true);
        int len = rigibodyArray.Length;

        for (int i = 0; i < len; i++)
        {
            Rigidbody rigibody = rigibodyArray[i];
            Transform close = rigibody.transform;
            if (close != null)
            {
                rigibody.transform.position = new Vector3(rigibody.transform.position.x, 0.2f, rigibody.transform.position.z);
                rigibody.isKinematic = false;
                rigibody.useGravity = false;
                rigibody.maxAngularVelocity = 20.0f;

                // Each rigidbody's own object needs a Collider here.
                rigibody.GetComponent<Collider>().enabled = true;

                // Random.value lies in 0–1, so each push is 0.1 to 1.1 times force on all three
                // local axes; force 500 with a value of 0.4 gives 250 on x, y and z.
                float finalForce = (0.1f + UnityEngine.Random.value) * force;

                rigibody.AddRelativeForce(new Vector3(finalForce, finalForce, finalForce));

                rigibody.transform.localRotation = mOrigRotations[close];
            }
        }

        // In super mode every child collider is enabled too, not only those that sit on a
        // rigidbody.
        if (W2UIManager.isSupperMode)
        {
            foreach (var item in colliders)
            {
                item.enabled = true;
            }
        }
    }
    /// <summary>
    /// 治疗本身
    /// </summary>
    public void TreatmentMyself(float addHp)
    {
        // Heals by the whole part of addHp, so 2.9 adds 2, and does nothing once the target is
        // destroyed; no upper cap is applied here.
        TargetObject to = GetComponent<TargetObject>();
        if (to != null && !to.destroyed)
            to.life += (int)addHp;
    }

    private void DestroyChildShield(int round)
    {
    }

    private bool CheckBoomInHand(ShootData data, int dropBoomID, bool boomKill)
    {
        if (W2UIManager.instance.gatlingInvate != null && (data.itemID == dropBoomID || boomKill))
        {
            W2UIManager.instance.gatlingInvate.SetHandGunHadBoom();
        }
        return data.itemID == dropBoomID;
    }

    /// <summary>
    /// Starts the death clip by hash with no cross-fade, then plays the gold reward effect; the
    /// caller only runs this when a Control exists.
    /// </summary>
    private void PlayDeathEffect(float delayTime)
    {
        //死亡爆炸效果时 不执行淡入淡出 直接硬切  
        Control.Animation.Play(Animator.StringToHash("death"));

        PlayGoldFx();
    }

    //击中效果
    // The struck piece of the outer shell falls off: it leaves the body, falls under gravity and
    // is gone after 3 s. Pieces of the inner body stay.
    private void AttackedDropDown(Transform trans)
    {
        // Nothing drops for a null transform, when no outer root is set, or for the outer root
        // itself.
        if (trans == null || partsOuterRoot == null || trans == partsOuterRoot.transform)
            return;
        // Climbs the parents so that only transforms somewhere under the outer root come off.
        Transform parent = trans.parent;
        while (parent != null && parent != partsOuterRoot.transform)
            parent = parent.parent;
        if (parent == null)
            return;
        // Passing true keeps the piece's world position, so it falls from where it was.
        trans.SetParent(null, true);
        // An existing Rigidbody is reused, otherwise one is added.
        Rigidbody body = trans.GetComponent<Rigidbody>() ?? trans.gameObject.AddComponent<Rigidbody>();
        body.isKinematic = false;
        body.useGravity = true;
        Destroy(trans.gameObject, 3f);
    }

    // One of the splash sounds, picked at random.
    private void playHitAudio()
    {
        if (splashSounds != null && splashSounds.Length > 0)
            PlaySound(splashSounds[UnityEngine.Random.Range(0, splashSounds.Length)]);
    }

    // The attacked sound: clip 0 normally, clip 1 when the enemy is already close (within 14).
    private void _AttackedSound()
    {
        if (attackedSound == null || mAudioClips == null || mAudioClips.Length == 0)
            return;
        // This uses full 3D distance, unlike the flat check in Update, and the second clip is only
        // chosen when the array holds one.
        bool close = Control != null && Control.targetBG != null
            && Vector3.Distance(Control.targetBG.transform.position, transform.position) <= 14f;
        attackedSound.clip = mAudioClips[close && mAudioClips.Length > 1 ? 1 : 0];
        PlaySound(attackedSound);
    }

    //播放声音
    private void PlaySound(AudioSource mAudio)
    {
        // A source that is already playing is not restarted, so rapid hits don't cut off their own
        // sound.
        if (mAudio != null && !mAudio.isPlaying)
        {
            mAudio.Play();
        }
    }

    private void PlayYellSound()
    {
        // Range(0, 1000) < 1 passes only on 0, a 1-in-1000 chance per call.
        if (zombieYell != null && !zombieYell.isPlaying && UnityEngine.Random.Range(0, 1000) < 1)
        {
            zombieYell.Play();
        }
    }

    //停止播放死亡声音
    private void StopSoundOnDie()
    {
        if (zombieYell != null)
        {
            zombieYell.Stop();
        }
    }

    //关掉死亡后导致无法射击的碰撞体
    private void CloseColliderOnDie()
    {
        // Both colliders are found by fixed child paths; transform.Find returns null when a path
        // does not exist.
        Collider bottomCollider = transform.Find("BottomCollider").GetComponent<Collider>();
        Collider HeadCollider = transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").GetComponent<Collider>();
        bottomCollider.enabled = false;
        HeadCollider.enabled = false;
    }

    /// <summary>
    /// Silences the yell and disables the two colliders as the object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        StopSoundOnDie();
        CloseColliderOnDie();
    }

    /// <summary>
    /// Regions counted in beAttackedCount: only arms and legs have limits, Head and Chest are just
    /// counted, and Max equals the six regions before it.
    /// </summary>
    public enum ColliderTag
    {
        Head = 0,
        ArmLeft = 1,
        ArmRight = 2,
        Chest = 3,
        LegLeft = 4,
        LegRight = 5,
        Max = 6,
    }
}
