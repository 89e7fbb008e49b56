using VELVEREN.Sound;

// Plays the UI's sounds through the sound manager, once the boot has made one.
public class MusicManager
{
    public void Play(SoundEnum sound)
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlaySoundfx(sound);
        }
    }
}
