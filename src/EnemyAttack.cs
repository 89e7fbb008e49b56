/*
 * Drives an enemy's attack state: entering fires one attack at once, then each frame counts time
 * and fires again every attackInterval seconds until repeatCount more attacks are done, so the
 * enemy attacks 1 + repeatCount times in all.
 */
using System;
using DragonU3DSDK;
using DragonU3DSDK.Network.API.ILProtocol;
using UnityEngine;

/// <summary>
/// 敌人攻击状态
/// </summary>
public class EnemyAttack : FSMStateBase
{
    /// <summary>
    /// 攻击间隔时间
    /// </summary>
    private float attackInterval;

    /// <summary>
    /// 重复调用攻击次数
    /// </summary>
    private int repeatCount;

    /// <summary>
    /// 重复调用次数计数器
    /// </summary>
    private int repeatIndex;

    /// <summary>
    /// 攻击间隔计时器
    /// </summary>
    private float intervalTime;

    private float mTime;

    /// <summary>
    /// 开始攻击：取敌人的攻击间隔和重复次数，按玩家所在的一侧播放攻击
    /// </summary>
    public override void OnEnter(Action callBack = null)
    {
        attackInterval = enemyCtrl.attackInterval;
        repeatCount = enemyCtrl.repeatCount;
        repeatIndex = 0;
        intervalTime = 0;
        PlayAttack();
        callBack?.Invoke();
    }

    /// <summary>
    /// 每隔 attackInterval 秒再攻击一次，共重复 repeatCount 次
    /// </summary>
    public override void OnStay()
    {
        // Example: repeatCount 2 with an interval of 1.5 gives attacks near 0, 1.5 and 3 s; with
        // repeatCount 0 only the entry attack happens.
        if (repeatIndex >= repeatCount)
            return;
        intervalTime += Time.deltaTime;
        if (intervalTime >= attackInterval)
        {
            // Resetting to zero drops the frame's overshoot, so each gap can run slightly past
            // attackInterval.
            intervalTime = 0;
            repeatIndex++;
            PlayAttack();
        }
    }

    public override void OnExit()
    {
        if (mAnimator != null)
            mAnimator.SetBool("Attack", false);
    }

    private void PlayAttack()
    {
        enemyCtrl.AttackDetection();
        if (mAnimator == null)
            return;
        mAnimator.SetBool("Attack", true);
        mAnimator.SetInteger("AttackState", (int)enemyCtrl.GetAttack());
    }
}
