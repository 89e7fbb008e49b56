using System;
using UnityEngine;

public class EnemyMove : FSMStateBase
{
    /// <summary>
    /// Holds the enum's zero value until it is assigned.
    /// </summary>
    private EnemyCtrl.MoveState moveState; //敌人移动状态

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
