using UnityEngine;
using VELVEREN.Sound;

// The settings kept on this device: the sounds the player muted (MuteType bits), in PlayerPrefs so that
// they stay after a restart.
public class LocalDB : Singleton<LocalDB>
{
    public Settings PlayerData = new Settings();

    public class Settings
    {
        private const string KEY = "MuteType";

        public int Sound
        {
            get { return PlayerPrefs.GetInt(KEY, 0); }
        }

        public void SetMuteMusic(bool mute)
        {
            SetMute((int)MuteType.Sound_Music, mute);
        }

        public void SetMuteSound(bool mute)
        {
            SetMute((int)MuteType.Sound_SoundFx, mute);
        }

        public void SetMute(int bits, bool mute)
        {
            PlayerPrefs.SetInt(KEY, mute ? Sound | bits : Sound & ~bits);
            PlayerPrefs.Save();
        }
    }
}
