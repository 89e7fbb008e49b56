using System;
using System.Collections;
using UnityEngine;

// The application object: calls an action after a delay of real (unscaled) time.
public class GameApplication : MonoSingleton<GameApplication>
{
    public void PreciseDelayInvoke(float delay, Action action)
    {
        StartCoroutine(DelayInvoke(delay, action));
    }

    private IEnumerator DelayInvoke(float delay, Action action)
    {
        float end = Time.realtimeSinceStartup + delay;
        while (Time.realtimeSinceStartup < end)
            yield return null;
        action();
    }
}
