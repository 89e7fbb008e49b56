using System.Collections.Generic;
using UnityEngine;

// One thing a shot reaches: the target (or obstacle, or ground) and collider hit, where and when,
// and how long the target takes to react and go. A few fixed results stand for how a target was
// killed when no real shot is behind it.
public partial class ShootResult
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
}
