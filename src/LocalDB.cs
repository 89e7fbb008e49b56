using VELVEREN.Data;
using VELVEREN.Sound;

// The settings kept on this device: the sounds the player muted (MuteType bits), kept in the player's
// profile (PlayerProxy.MuteType) and saved with it so that they stay after a restart.
public class LocalDB : Singleton<LocalDB>
{
    public Settings PlayerData = new Settings();

    public class Settings
    {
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
            PlayerProxy player = PlayerProxy.Instance;
            int flags = player.MuteType;
            player.MuteType = (short)(mute ? flags | bits : flags & ~bits);
            player.asyncSave(null);
        }
    }
}
