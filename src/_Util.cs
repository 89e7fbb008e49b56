using System;
using System.Collections;
using UnityEngine;

// Small engine helpers: a delayed call as a coroutine, and whether the application is quitting.
public static class _Util
{
    public static bool _IsApplicationQuitting;

    public static IEnumerator DelayCallback(float delay, Action callback)
    {
        yield return new WaitForSeconds(delay);
        callback();
    }
}
