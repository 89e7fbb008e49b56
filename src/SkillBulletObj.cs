/*
 * Holds a bullet's damage and target position. AttackPlayer turns the bullet toward that position
 * on every call and reports a hit to the battle mediator only once the bullet is within one unit.
 */
using System.Collections.Generic;
using AW;
using VELVEREN.Util;
using UnityEngine;

public class SkillBulletObj
{
    public int bulletDamage;
    public List<int> bulletDefanceList;
    public Vector3 TargetPlayerPos;

    public bool AttackPlayer(Transform bullet)
    {
        bullet.rotation = Quaternion.LookRotation((TargetPlayerPos - bullet.position).normalized);
        // Multiplying on the right applies this fixed rotation in the bullet's own local frame,
        // after the look rotation.
        bullet.rotation *= Quaternion.Euler(-90, 0, -90);

        // A bullet that has reached the player strikes: the battle takes its damage off the
        // player's life.
        ShootMediator mediator = GameConfig.Instance.mMediator;
        // At distance 1.5 this returns false with no damage; at 0.8, with a mediator and callback
        // set, damage is dealt and true returned.
        if (Vector3.Distance(bullet.position, TargetPlayerPos) > 1f || mediator == null || mediator.onPlayerBeAttack == null)
            return false;
        mediator.onPlayerBeAttack(bulletDamage, false);
        return true;
    }

    public int GetMaxDefence()
    {
        int maxDefence = 0;

        return maxDefence;
    }
}
