using System;
using UnityEngine;

/// <summary>
/// A transition state: the enemy stands still until the next state is chosen.
/// </summary>
public class EnemyInterimState : FSMStateBase
{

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
