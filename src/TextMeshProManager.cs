using UnityEngine;

// Plays the battle screen's charge sounds and fades them.
public class TextMeshProManager : MonoBehaviour
{
    public static TextMeshProManager instance;

    public AudioClip prepareShotSound;
    public AudioClip successChargeSound;
    public AudioClip failChargeSound;

    private void Awake()
    {
        instance = this;
    }

    // Plays the clip on its own source, which the caller keeps to fade it later.
    public AudioSource PlaySound(AudioClip clip)
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
        return source;
    }

    public void ChangeSoundVolume(AudioSource source, float volume, float time)
    {
        if (source == null)
        {
            return;
        }
        LeanTween.value(gameObject, source.volume, volume, time).setOnUpdate((float v) => source.volume = v);
    }
}
