using System;
using UnityEngine;

// Helpers for a monster's animator: lighting, the clips and events it plays, cross-fades.
public static class AnimationUtil
{
    // Monsters are lit by per-vertex light only.
    public static void DisblePixelLight(Animator animator)
    {
        if (animator == null)
            return;
        foreach (Renderer renderer in animator.GetComponentsInChildren<Renderer>(true))
            renderer.receiveShadows = false;
    }

    // Calls visit for each layer of the animator with the state it is in.
    public static void TrimAnimatorClipIfNeed(Animator animator, Action<AnimatorStateInfo, int> visit)
    {
        if (animator == null)
            return;
        for (int layer = 0; layer < animator.layerCount; layer++)
            visit(animator.GetCurrentAnimatorStateInfo(layer), layer);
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
