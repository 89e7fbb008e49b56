using UnityEngine;

/// <summary>
/// Animation clips can call these public parameterless methods by name, so renaming one breaks its
/// bindings.
/// </summary>
public class ZombieAniEvent : MonoBehaviour
{
    public AudioSource mAttackAudio;

    public void OnLauchAttackSkill()
    {
    }

    public void PlayAttackSound()
    {
    }

    public void ZombieEmitBullet()
    {
    }
}
