using System;
using UnityEngine;

// Helpers for a monster's animator: lighting, the clips and events it plays, cross-fades.
public static class AnimationUtil
{
    // Monsters carry no pixel lights of their own: the lights under the animator are switched off.
    public static void DisblePixelLight(Animator animator)
    {
        if (animator == null)
            return;
        foreach (Light light in animator.GetComponentsInChildren<Light>(true))
            light.enabled = false;
    }

    // Calls visit with the state the animator's base layer is in.
    public static void TrimAnimatorClipIfNeed(Animator animator, Action<AnimatorStateInfo, int> visit)
    {
        if (animator != null)
            visit(animator.GetCurrentAnimatorStateInfo(0), 0);
    }

    public static void TrimClipAnimationEvt(AnimationClip clip, Action<AnimationEvent> visit)
    {
        foreach (AnimationEvent evt in clip.events)
            visit(evt);
    }

    // Stops a cross-fade in progress: the animator stays on the state it is in.
    public static void ClearCrossFade(Animator animator)
    {
        if (animator != null)
            animator.Play(animator.GetCurrentAnimatorStateInfo(0).shortNameHash, 0);
    }
}
