// Stand-in for LeanTween's LeanTween entry points, LeanTweenType and LTBezierPath (LeanTween not available).
using System;
using DG.Tweening.Core;
using UnityEngine;

/// <summary>
/// Only two of LeanTween's many ease types; until setEase is called a tween stays linear, as
/// LeanTween's default is.
/// </summary>
public enum LeanTweenType
{
    easeOutQuart,
    easeSpring
}

/// <summary>
/// An empty body, unlike LeanTween's LTBezierPath, which is built from control points and gives
/// positions along the curve.
/// </summary>
public class LTBezierPath
{
}

public static class LeanTween
{
    public static LTDescr value(float from, float to, float time)
    {
        return new LTDescr(null, null, null, new Vector3(from, 0f, 0f), new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        return new LTDescr(gameObject, null, null, new Vector3(from, 0f, 0f), new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time)
    {
        return new LTDescr(gameObject, null, null, from, to, time);
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return delayedCall(null, delayTime, callback);
    }

    public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback)
    {
        return new LTDescr(gameObject, null, null, Vector3.zero, Vector3.zero, delayTime).setOnComplete(callback);
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return new LTDescr(gameObject, () => t.position, v => t.position = v, Vector3.zero, to, time);
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return new LTDescr(gameObject, () => new Vector3(t.localPosition.x, 0f, 0f), v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), Vector3.zero, new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return new LTDescr(gameObject, () => t.localPosition, v => t.localPosition = v, Vector3.zero, to, time);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return new LTDescr(gameObject, () => t.localScale, v => t.localScale = v, Vector3.zero, to, time);
    }

    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        // Turns by add degrees about the local axis, from the rotation held when the tween starts.
        Transform t = gameObject.transform;
        Quaternion origin = Quaternion.identity;
        return new LTDescr(gameObject, () => { origin = t.localRotation; return Vector3.zero; }, v => t.localRotation = origin * Quaternion.AngleAxis(v.x, axis), Vector3.zero, new Vector3(add, 0f, 0f), time);
    }

    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
    {
        return new LTDescr(canvasGroup.gameObject, () => new Vector3(canvasGroup.alpha, 0f, 0f), v => canvasGroup.alpha = v.x, Vector3.zero, new Vector3(to, 0f, 0f), time);
    }

    public static void cancel(int uniqueId)
    {
        foreach (ITweenStep item in TweenRunner.Snapshot())
        {
            if (item is LTDescr descr && descr.id == uniqueId)
            {
                descr.cancel();
            }
        }
    }

    public static void cancel(GameObject gameObject)
    {
        foreach (ITweenStep item in TweenRunner.Snapshot())
        {
            if (item is LTDescr descr && ReferenceEquals(descr.owner, gameObject))
            {
                descr.cancel();
            }
        }
    }
}
