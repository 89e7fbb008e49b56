using System;
using UnityEngine;

// Plays the clip named for an action on an Animation and calls back when it ends.
public static class AnimationActionExtensions
{
    public static LTDescr PlayAniAction(this Animation ani, ActionType action, Action callback)
    {
        ani.Play(action.ToString());
        return LeanTween.delayedCall(ani.gameObject, ani.GetAniLength(action), callback);
    }

    public static void PlayAction(this Animation ani, ActionType action)
    {
        ani.Play(action.ToString());
    }

    // Every clip of the Animation plays at this speed (0 holds it).
    public static void SetAnimatorSpeed(this Animation ani, float speed)
    {
        foreach (AnimationState state in ani)
        {
            state.speed = speed;
        }
    }

    // The clip's length at its play speed; 0 when the Animation has no such clip.
    public static float GetAniLength(this Animation ani, ActionType action)
    {
        AnimationState state = ani[action.ToString()];
        return state != null ? state.length / state.speed : 0f;
    }
}
