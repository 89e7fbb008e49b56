using System;
using DragonU3DSDK;
using UnityEngine.SceneManagement;
using UnityEngine;
using Google.Protobuf.Collections;

/// <summary>
/// 敌人行动
/// </summary>
public class EnemyAction : FSMStateBase
{
    /// <summary>
    /// 移动速度
    /// </summary>
    private float Speed;


    /// <summary>
    /// The enemy halts and plays the special action (jump or crouch) it has chosen.
    /// </summary>
    public override void OnEnter(Action callBack = null)
    {
        enemyCtrl.StopImmediate();
        if (mAnimator != null)
            mAnimator.SetInteger("ActionState", (int)enemyCtrl.actionState);
        callBack?.Invoke();
    }

    public override void OnStay()
    {
    }

    public override void OnExit()
    {
        if (mAnimator != null)
            mAnimator.SetInteger("ActionState", (int)EnemyCtrl.ActionState.None);
    }
}
