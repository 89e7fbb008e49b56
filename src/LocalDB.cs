using UnityEngine;
using VELVEREN.Sound;

// The settings kept on this device: the sounds the player muted (MuteType flags), in PlayerPrefs so that
// they stay after a restart.
public class LocalDB : Singleton<LocalDB>
{
    public Settings PlayerData = new Settings();

    public class Settings
    {
        private const string KEY = "MuteType";

        public MuteType Sound
        {
            get { return (MuteType)PlayerPrefs.GetInt(KEY, 0); }
        }

        public void SetMuteMusic(bool mute)
        {
            SetMute(MuteType.Sound_Music, mute);
        }

        public void SetMuteSound(bool mute)
        {
            SetMute(MuteType.Sound_SoundFx, mute);
        }

        public void SetMute(MuteType type, bool mute)
        {
            PlayerPrefs.SetInt(KEY, (int)(mute ? Sound | type : Sound & ~type));
            PlayerPrefs.Save();
        }
    }
}
