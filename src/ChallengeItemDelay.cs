using System;
using System.Collections;
using UnityEngine;

public partial class ChallengeItem
{
    // Runs an action after a delay (as a coroutine).
    private IEnumerator DelayCall(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
