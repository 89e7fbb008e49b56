/*
 * Describes one skill: its hit-point cap, effect attachment points and the bullet controllers it
 * uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillObj
{
    /// <summary>
    /// Only SkillObj itself can change this.
    /// </summary>
    public int MaxHp { get; private set; }

    public List<Transform> effectAttachList;
    public List<SkillBulletController> bulletCtrlList;

    private int mCurLanuchNum;
    private float mBaseDamage;

    private Vector3 mPlayerPos;

    public void CreateAttackBullet(TargetObject father)
    {
        return;
    }

    public List<int> GetDefences()
    {
        return null;
    }
}
