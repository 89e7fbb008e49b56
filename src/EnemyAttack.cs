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
    /// attackInterval, repeatCount, repeatIndex and intervalTime are not reset, so they keep their
    /// values between entries.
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
