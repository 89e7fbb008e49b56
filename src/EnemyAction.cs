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
    /// Speed stays at its default of 0 because no method here assigns it.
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
