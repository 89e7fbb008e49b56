using System;

namespace VELVEREN.Sound
{
    // Fading a sound effect in and out by its sound id, for the shooter's breath and bow sounds.
    public partial class SoundManager
    {
        // Fades the effect in over `fade` seconds; onVolume hears the volume it reaches.
        public void FadeIn(SoundEnum se, float fade, float volume, Action<float> onVolume, bool loop)
        {
            FadeInSound(se, loop, fade);
            if (onVolume != null)
            {
                onVolume(volume);
            }
        }

        // Stops the effect; onVolume hears that it is silent.
        public void FadeOut(SoundEnum se, float fade, float volume, Action<float> onVolume)
        {
            var soundData = AWTableOP.Instance.Sound((int)se);
            if (soundData != null)
            {
                Stop(soundData.path, muteType.only(MuteType.Sound_SoundFx));
            }
            if (onVolume != null)
            {
                onVolume(0f);
            }
        }
    }
}
