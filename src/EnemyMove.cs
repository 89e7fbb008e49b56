/*
 * Movement state: entering starts the enemy's path finding and sets the Move animation flag, and
 * leaving clears that flag.
 */
using System;
using UnityEngine;

public class EnemyMove : FSMStateBase
{
    private EnemyCtrl.MoveState moveState; //敌人移动状态

    /// <summary>
    /// 开始沿路径走：敌人每帧寻路直到到达攻击点
    /// </summary>
    public override void OnEnter(Action callBack = null)
    {
        moveState = EnemyCtrl.MoveState.WalkFront;
        enemyCtrl.isFindingPath = true;
        if (mAnimator != null)
            mAnimator.SetBool("Move", true);
        callBack?.Invoke();
    }

    public override void OnStay()
    {

    }

    public override void OnExit()
    {
        // The animator may be absent, so the flag is only touched when one exists.
        if (mAnimator != null)
            mAnimator.SetBool("Move", false);
    }
}
