using System;
using UnityEngine;

/// <summary>
/// 状态接口
/// </summary>
public class FSMStateBase
{
    /// <summary>
    /// 敌人动作控制器
    /// </summary>
    public Animator mAnimator;

    /// <summary>
    /// 敌人
    /// </summary>
    public EnemyCtrl enemyCtrl;

    /// <summary>
    /// 动画状态
    /// </summary>
    public AnimatorStateInfo stateInfo;

    /// <summary>
    /// 是否已初始化
    /// </summary>
    public bool isInitialized = false;

    /// <summary>
    /// 动画播放完成回调
    /// </summary>
    public Action OnPlayComplete;
    /// <summary>
    /// These are private, so derived states cannot read or reset them. They start at false and 0.
    /// </summary>
    private bool isPlayedComplete = false;
    private float time;

    /// <summary>
    /// 动画播放时需要调整的角度
    /// </summary>
    public Vector3 aniRot;

    /// <summary>
    /// 状态进入时调用
    /// </summary>
    /// <param name="callBack"></param>
    public virtual void OnEnter(Action callBack = null)
    {

    }

    /// <summary>
    /// 每帧调用
    /// </summary>
    public virtual void OnStay()
    {

    }

    /// <summary>
    /// 状态退出调用
    /// </summary>
    public virtual void OnExit()
    {

    }

    /// <summary>
    /// Changed only through SetRot, and false until it is called.
    /// </summary>
    private bool changeRot = false;
    /// <summary>
    /// Stores the flag only. aniRot is left untouched.
    /// </summary>
    public void SetRot(bool isRot)
    {
        changeRot = isRot;
    }
}
