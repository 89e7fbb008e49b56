/*
 * Handlers for animation events on the zombie's clips, which pass each event on to the
 * SkillController on this object or a parent, or to the attack audio source.
 */
using UnityEngine;

public class ZombieAniEvent : MonoBehaviour
{
    public AudioSource mAttackAudio;

    // The clip's strike: the monster's attack skill goes at the player.
    public void OnLauchAttackSkill()
    {
        SkillController skill = GetComponentInParent<SkillController>();
        // The skill is skipped when there is no mediator to supply the player position.
        if (skill != null && GameConfig.Instance.mMediator != null)
            skill.UseAttackSkill(GameConfig.Instance.mMediator.GetPlayerPos());
    }

    public void PlayAttackSound()
    {
        if (mAttackAudio != null)
            mAttackAudio.Play();
    }

    public void ZombieEmitBullet()
    {
        SkillController skill = GetComponentInParent<SkillController>();
        if (skill != null)
            skill.EmitBullet();
    }
}
