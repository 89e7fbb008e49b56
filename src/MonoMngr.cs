using System;
using System.Collections;
using UnityEngine;

// Runs named timers on a shared object: run each frame with the frame's index, finish once at the end.
public class MonoMngr : MonoBehaviour
{
    private static MonoMngr inst;

    public static MonoMngr Inst
    {
        get
        {
            if (inst == null)
            {
                inst = new GameObject("MonoMngr").AddComponent<MonoMngr>();
            }
            return inst;
        }
    }

    public void StartTimer(string timerName, float time, Action<int> run, Action<int> finish)
    {
        StartCoroutine(Timer(time, run, finish));
    }

    private IEnumerator Timer(float time, Action<int> run, Action<int> finish)
    {
        int index = 0;
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            run(index++);
            yield return null;
        }
        finish(index);
    }
}
