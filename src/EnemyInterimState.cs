using System;
using UnityEngine;

/// <summary>
/// A transition state that takes no action on enter, stay or exit.
/// </summary>
public class EnemyInterimState : FSMStateBase
{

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
