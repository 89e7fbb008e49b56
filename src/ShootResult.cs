using System;
using System.Collections.Generic;
using UnityEngine;
using quarolio;

// One thing a shot reaches: the target (or obstacle, or ground) and collider hit, where and when,
// and how long the target takes to react and go. A few fixed results stand for how a target was
// killed when no real shot is behind it.
public class ShootResult
{
    public enum HIT_TARGET_TYPE
    {
        NONE,
        TARGET,
        OBSTACLE,
        ENVIRONMENT
    }

    public static readonly ShootResult HeadShot = new ShootResult();
    public static readonly ShootResult LegShot = new ShootResult();
    public static readonly ShootResult ArmShot = new ShootResult();
    public static readonly ShootResult killed = new ShootResult();
    public static readonly ShootResult Shocked = new ShootResult();

    public TargetObject targetObject;
    public HIT_TARGET_TYPE mHitTargetType;
    public Collider _collider;
    public Transform hitTransform;
    public Vector3 targetPos;
    public int hitIndex;
    public float hitTiming;
    public float destroyDelay;
    public float destroyTime;
    public List<string> HitPoints = new List<string>();
    public string Range;

    // Takes a flight's hit: the point and time it landed, and whether it reached the ground or a
    // scene obstacle; OnExecuted runs once it is recorded.
    public void Setup(ShootData.HitInfo sret, bool showMiss, bool showDamage, FieldDataDefine fieldDefine, WeaponDefine weaponDef, VELVEREN.Sound.SoundManager soundMgr, Action OnExecuted)
    {
        targetPos = sret.result_nowind;
        hitTiming = sret.hitFlyingTime;
        if (!sret.hited)
        {
            mHitTargetType = HIT_TARGET_TYPE.NONE;
        }
        else
        {
            mHitTargetType = sret.tag == Global.TAG_ENVIRONMENT ? HIT_TARGET_TYPE.ENVIRONMENT : HIT_TARGET_TYPE.OBSTACLE;
        }
        if (OnExecuted != null)
        {
            OnExecuted();
        }
    }
}
