// Stand-in for the iTween tween library (not available): value tweens that report to a named method on their object, stepped by the shared tween runner.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening.Core;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear
    }

    private sealed class ValueTween : ITweenStep
    {
        internal GameObject target;
        internal Vector3 from, to;
        internal float time, elapsed;
        internal string onUpdate;
        internal bool stopped;

        public bool Step()
        {
            if (stopped || target == null)
            {
                return false;
            }
            elapsed += Time.deltaTime;
            float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
            Send(target, onUpdate, Vector3.Lerp(from, to, t));
            if (t >= 1f)
            {
                tweens.Remove(this);
                return false;
            }
            return true;
        }
    }

    private static readonly List<ValueTween> tweens = new List<ValueTween>();

    // Calls the named method on the object's scripts, with the value when it takes one.
    private static void Send(GameObject go, string method, Vector3 value)
    {
        if (string.IsNullOrEmpty(method))
        {
            return;
        }
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = EngineLoop.FindMessage(mb.GetType(), method, 1) ?? EngineLoop.FindMessage(mb.GetType(), method, 0);
            if (m != null)
            {
                m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
        }
    }

    // Tweens args["from"] to args["to"] over args["time"], reporting each value to args["onupdate"].
    public static void ValueTo(GameObject target, Hashtable args)
    {
        ValueTween tween = new ValueTween();
        tween.target = target;
        tween.from = (Vector3)args["from"];
        tween.to = (Vector3)args["to"];
        tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        tween.onUpdate = args["onupdate"] as string;
        tweens.Add(tween);
        TweenRunner.Add(tween);
    }

    // Steps the object's tweens once now.
    public static void Update(GameObject target)
    {
        foreach (ValueTween tween in tweens.ToArray())
        {
            if (tween.target == target)
            {
                tween.Step();
            }
        }
    }

    public static void Stop()
    {
        foreach (ValueTween tween in tweens)
        {
            tween.stopped = true;
        }
        tweens.Clear();
    }

    public static void Stop(GameObject target)
    {
        foreach (ValueTween tween in tweens.ToArray())
        {
            if (tween.target == target)
            {
                tween.stopped = true;
                tweens.Remove(tween);
            }
        }
    }

    // Called each frame: moves the object toward the point, arriving in about `time`.
    public static void MoveUpdate(GameObject target, Vector3 position, float time)
    {
        Transform t = target.transform;
        t.position = Vector3.Lerp(t.position, position, time <= 0f ? 1f : Mathf.Clamp01(Time.deltaTime / time));
    }
}
