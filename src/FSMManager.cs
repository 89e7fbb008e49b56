using System;
using DragonU3DSDK;
using UnityEngine;

/// <summary>
/// 状态机管理
/// </summary>
public class FSMManager
{
    /// <summary>
    /// 所有状态
    /// </summary>
    private FSMStateBase[] allState;

    /// <summary>
    /// 当前有多少个状态
    /// </summary>
    private sbyte curStateCount;

    /// <summary>
    /// 当前处于什么状态
    /// </summary>
    public sbyte curStateIndex;

    /// <summary>
    /// States are indexed by sbyte, so only indices 0 to 127 can address a state. A negative index
    /// can never reach one.
    /// </summary>
    private void OnInit(int stateCount)
    {
    }

    /// <summary>
    /// 添加新的状态
    /// </summary>
    /// <param name="fsmState"></param>
    public void AddState(FSMStateBase fsmState)
    {
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="index"></param>
    /// <param name="callBack"></param>
    public void ChangeState(sbyte index, Action callBack = null)
    {
    }

    /// <summary>
    /// 持续状态
    /// </summary>
    public void OnStay()
    {
    }

    /// <summary>
    /// 删除状态
    /// </summary>
    /// <param name="index"></param>
    public void DeleteState(sbyte index)
    {
    }
}
