using System;
using UnityEngine;

/// <summary>
/// 敌人死亡状态
/// </summary>
public class EnemyDie : FSMStateBase
{

    /// <summary>
    /// callBack is never invoked here, so callers must not wait on it.
    /// </summary>
    public override void OnEnter(Action callBack = null)
    {

    }

    public override void OnStay()
    {
    }

    public override void OnExit()
    {

    }
}
