using System;
using System.Collections;

public partial class ChallengeItem
{
    // Runs an action after a delay (as a coroutine).
    private IEnumerator DelayCall(float seconds, Action action)
    {
        return _Util.DelayCallback(seconds, action);
    }
}
