/*
 * Animation event handlers: PlayFx tells the linked explosion effect, if one is set, to alert all
 * players, and AnimationEvent plays a sound here.
 */
using VELVEREN.Sound;
using UnityEngine;

public class FXAnimationEvent : MonoBehaviour
{
    public TargetExplodEffect wemonExplodEffect;
    public void PlayFx()
    {
        if (wemonExplodEffect != null)
        {
            wemonExplodEffect.AlertToAllPlayer();
        }
    }

    public void AnimationEvent(VELVEREN.Sound.SoundEnum sound)
    {
        SoundPlayParameter sound2D = new SoundPlayParameter(transform.position, sound);
        SoundPlay.Shoot(sound2D, null);
    }
}
