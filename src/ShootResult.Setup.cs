using System;
using quarolio;

public partial class ShootResult
{
    // Takes a flight's hit: the point and time it landed, and whether it reached a target, the
    // ground or a scene obstacle; OnExecuted runs once it is recorded.
    public void Setup(ShootData.HitInfo sret, bool showMiss, bool showDamage, FieldDataDefine fieldDefine, WeaponDefine weaponDef, VELVEREN.Sound.SoundManager soundMgr, Action OnExecuted)
    {
        targetPos = sret.result_nowind;
        hitTiming = sret.hitFlyingTime;
        hitTransform = sret.hitTransform;
        targetObject = hitTransform != null ? hitTransform.GetComponentInParent<TargetObject>() : null;
        if (!sret.hited)
        {
            mHitTargetType = HIT_TARGET_TYPE.NONE;
        }
        else if (targetObject != null)
        {
            mHitTargetType = HIT_TARGET_TYPE.TARGET;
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
