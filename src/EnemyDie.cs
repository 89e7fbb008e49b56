using System;
using UnityEngine;

/// <summary>
/// 敌人死亡状态
/// </summary>
public class EnemyDie : FSMStateBase
{

    /// <summary>
    /// The enemy stops where it fell; callBack plays what follows the death (the weapon drops).
    /// </summary>
    public override void OnEnter(Action callBack = null)
    {
        enemyCtrl.StopImmediate();
        callBack?.Invoke();
    }

    public override void OnStay()
    {
    }

    public override void OnExit()
    {

    }
}
