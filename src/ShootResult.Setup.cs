using System;
using quarolio;

public partial class ShootResult
{
    // Takes a flight's hit: the point and time it landed, the collider and part it reached, and
    // whether it reached a target, the ground or a scene obstacle; OnExecuted runs once it is recorded.
    public void Setup(ShootData.HitInfo sret, bool showMiss, bool showDamage, FieldDataDefine fieldDefine, WeaponDefine weaponDef, VELVEREN.Sound.SoundManager soundMgr, Action OnExecuted)
    {
        targetPos = sret.result_nowind;
        hitTiming = sret.hitFlyingTime;
        hitTransform = sret.hitTransform;
        _collider = hitTransform != null ? hitTransform.GetComponent<UnityEngine.Collider>() : null;
        // The part the shot reached: a head collider is the head, any other the body.
        HitPoints.Add(_collider != null && _collider.name.Contains("Head") ? "head" : "body");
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
