/*
 * Holds an enemy's fixed set of states in an array, with at most one active at a time. ChangeState
 * exits the old state before entering the new one, and OnStay forwards each frame to the active
 * state. A state must be added before it can be entered, since indexes at or past the added count
 * are refused.
 */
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
    /// The array size is fixed here, so stateCount must cover every state later passed to AddState.
    /// </summary>
    private void OnInit(int stateCount)
    {
        allState = new FSMStateBase[stateCount];
        curStateCount = 0;
        curStateIndex = -1;
    }

    /// <summary>
    /// 敌人的状态：按 EnemyStateAni 的顺序添加，从移动开始
    /// </summary>
    public void OnInit(EnemyCtrl enemy)
    {
        OnInit((int)EnemyCtrl.EnemyStateAni.MaX);
        // Each state's array index is its position in this list, so the order must line up with
        // the EnemyStateAni values passed to ChangeState.
        FSMStateBase[] states = { new EnemyMove(), new EnemyAttack(), new EnemyAction(), new EnemyDie(), new EnemyInterimState() };
        foreach (FSMStateBase state in states)
        {
            state.enemyCtrl = enemy;
            state.mAnimator = enemy.GetComponent<Animator>();
            AddState(state);
        }
        ChangeState((sbyte)EnemyCtrl.EnemyStateAni.Move);
    }

    /// <summary>
    /// 添加新的状态
    /// </summary>
    /// <param name="fsmState"></param>
    public void AddState(FSMStateBase fsmState)
    {
        fsmState.isInitialized = true;
        allState[curStateCount++] = fsmState;
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="index"></param>
    /// <param name="callBack"></param>
    public void ChangeState(sbyte index, Action callBack = null)
    {
        // Out-of-range or deleted indexes are ignored, and the current state keeps running.
        if (index < 0 || index >= curStateCount || allState[index] == null)
            return;
        if (curStateIndex >= 0 && allState[curStateIndex] != null)
            allState[curStateIndex].OnExit();
        curStateIndex = index;
        allState[index].OnEnter(callBack);
    }

    /// <summary>
    /// 持续状态
    /// </summary>
    public void OnStay()
    {
        if (curStateIndex >= 0 && allState[curStateIndex] != null)
            allState[curStateIndex].OnStay();
    }

    /// <summary>
    /// 删除状态
    /// </summary>
    /// <param name="index"></param>
    public void DeleteState(sbyte index)
    {
        if (index < 0 || index >= curStateCount)
            return;
        // Deleting the active state exits it first and leaves no state active, so OnStay does
        // nothing until the next ChangeState.
        if (curStateIndex == index)
        {
            allState[index].OnExit();
            curStateIndex = -1;
        }
        allState[index] = null;
    }
}
