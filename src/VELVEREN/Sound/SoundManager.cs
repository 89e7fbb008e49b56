using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using VELVEREN.Message;
using quarolio;

namespace VELVEREN.Sound
{
    /// <summary>
    /// Bit flags that combine: Sound_Music | Sound_SoundFx is 3.
    /// </summary>
    [Flags]
    public enum MuteType
    {
        Sound_Music = 1 << 0,    //背景音乐
        Sound_SoundFx = 1 << 1,  //音效
        // The names the settings screens use for the same bits.
        BGM = Sound_Music,
        MUSIC = Sound_Music,
        Sound = Sound_SoundFx,
        SOUND = Sound_SoundFx,
        All = Sound_Music | Sound_SoundFx,
    }

    public static class MuteTypeCls
    {
        /// <summary>
        /// True only when every bit of totest is also set in flags.
        /// </summary>
        public static bool check(this MuteType flags, MuteType totest) {
            return (flags & totest) == totest;
        }

        /// <summary>
        /// Returns a new value and leaves the receiver unchanged, so callers must keep the result.
        /// </summary>
        public static MuteType set(this MuteType flags, MuteType totest) {
            return flags | totest;
        }

        /// <summary>
        /// Keeps only the bits of totest: the mute bits that apply to a sound of that kind.
        /// </summary>
        public static MuteType only(this MuteType flags, MuteType totest) {
            return flags & totest;
        }

        // The same test on a table row's LayerType bits.
        public static bool check(this int flags, int totest) {
            return (flags & totest) == totest;
        }
    }

    /// <summary>
    /// 声音管理器
    /// 直接组合序列帧停止和播放，以及声音停止和播放
    /// </summary>
    public partial class SoundManager
    {
        private const int AUDIO_BGM_MUSK = 1;
        private const int AUDIO_FX_MUSK = 254;

        SoundLoader loader = new SoundLoader();

        ///由于需要控制多个声音同时播放，这里会创建一个层级的抽象成一个SoundEngine
        SoundEngine engine { get { return SoundEngine.Instance; } }

        private static SoundManager instance;

        /// <summary>
        /// Read from player info on every access, so a change to the stored setting applies from
        /// the next call.
        /// </summary>
        private MuteType muteType
        {
            get { return (MuteType)VELVEREN.Data.PlayerProxy.Instance.MuteType; }
        }


        public static SoundManager Instance
        {
            get
            {
                return instance;
            }
        }

        public static SoundManager GetInstance()
        {
            if (instance == null)
                instance = new SoundManager();
            return instance;
        }


        /// <summary>
        /// 声音是否开启
        /// </summary>
        /// <returns></returns>
        public bool IsSoundOn()
        {
            return !muteType.check(MuteType.All);
        }


        /// <summary>
        /// 播放,这里的播放规则为：同层级播放时，先停止之前的再播放新的
        /// </summary>
        /// <param name="ID"></param>
        public void PlayBGM(int ID, bool loop = true)
        {
            var soundData = AWTableOP.Instance.Sound(ID);
            if (soundData == null)
                return;
            MuteType type = muteType;
            if (soundData.layer.check((int)LayerType.Music))
                type = muteType.only(MuteType.Sound_Music);

            if(soundData.layer.check((int)LayerType.SoundFx)) 
                type = muteType.only(MuteType.Sound_SoundFx);

             // Table volume is a percentage: 80 becomes 0.8 for the engine.
             Play(soundData.path, type, loop, soundData.volume * 0.01f);
        }
		public float getSoundTime(int ID)
		{
            var soundData = AWTableOP.Instance.Sound(ID);
            return loader.Load(soundData.path, Loader.ResCacheMode.Cache).length;
		}


        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="name"></param>
        public void Play(string name , MuteType musk , bool loop , float vol = 1)
        {
            // Nothing is loaded or played while IsSoundOn is false (all muted); one muted kind plays silent.
            if (!IsSoundOn())
                return;

            // A clip already playing is restarted only when it does not loop and the mask lacks
            // the SoundFx bit. Any other repeat request is ignored.
            bool ing = IsPlaying(name, musk);       
            if (!ing)
            {
                // Playback starts in the load callback, so it may begin frames after this call
                // returns.
                loader.LoadAsync(name, Loader.ResCacheMode.Tmp, delegate (AudioClip c, string n)
                {
                    engine.Play(c, loop, musk, vol);
                });
            }else if(!loop && !musk.check(MuteType.Sound_SoundFx) ) {
                StopClip(name, musk);
                loader.LoadAsync(name, Loader.ResCacheMode.Tmp, delegate (AudioClip c, string n)
                {
                    engine.Play(c, loop, musk, vol);
                });
            }
        }

        /// <summary>
        /// 判断是否正在播放该音频
        /// </summary>
        /// <returns></returns>
        public bool IsPlaying(string name, MuteType musk)
        {
            // A clip not yet loaded counts as not playing.
            AudioClip clip = loader.Load(name, Loader.ResCacheMode.Cache);
            if (clip == null)
                return false;
            return engine.IsClipPlaying(clip, musk);
        }

        public void StopClip(string name , MuteType musk)
        {
            AudioClip clip = loader.Load(name, Loader.ResCacheMode.Cache);
            engine.Stop(clip.name, musk);
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="name"></param>
        public void Stop(string name , MuteType musk)
        {
            loader.LoadAsync(name, Loader.ResCacheMode.Tmp, delegate (AudioClip c, string n)
            {//此处添加可能存在跳帧的情况，不过不影响游戏逻辑
                engine.Stop(c.name ,  musk);
            });
        }




        /// <summary>
        /// 播放音效
        /// </summary>
        public int PlaySoundfx(int ID , bool loop = false)
        {
            var soundData = AWTableOP.Instance.Sound(ID);
            // Returns -1 when the ID has no table row, otherwise the row's ID.
            if(soundData==null)
                return -1;
            Play(soundData.path, muteType.only(MuteType.Sound_SoundFx), loop ,soundData.volume*0.01f);
            return soundData.ID;
        }
        /// <summary>
        /// 播放音效
        /// </summary>
        public int PlaySoundfx(SoundEnum se , bool loop = false)
        {
            return PlaySoundfx((int)se, loop);
        }


        /// <summary>
        /// 改变音量大小，通过Mask mask的值组合请看MaskType
        /// ----------------    falg是层级的为 bit|bit|bit | bit|bit|bit | bit|bit|bit ---------------
        /// 即第一层  2*2<MuskType.FX
        ///          3*3<MuskType.MUSIC
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="fade"></param>
        public void FadeOutSound(int layer , float fade = 1) {
            // Layer to mask: layer 1 gives 0, layer 2 gives 3, layer 3 gives 6.
            int musktype = (layer - 1) * 3;
            engine.SetVolume((MuteType)musktype , 0 , fade);
        }


        public int FadeInSound(SoundEnum se , bool loop , float fade = 1)
        {
            return FadeInSoundFx((int)se , loop , fade);
        }
        public int FadeInSoundFx(int ID , bool loop , float fade = 1) 
        {
            var soundData = AWTableOP.Instance.Sound(ID);
            if (soundData == null)
                return -1;
            Play(soundData.path, muteType.only(MuteType.Sound_SoundFx), loop,fade);
            return soundData.ID;
        }


        public void PlayClip(AudioClip c, bool loop, MuteType flag)
        {
                engine.Play(c, loop, flag , 1);
        }

        public void Stop(int layer)
        {
            // Uses the same layer-to-mask mapping as FadeOutSound.
            int musktype = (layer - 1) * 3;
            engine.Stop((MuteType)musktype);
        }

        public void StopAll()
        {
            engine.StopAll();
        }

        /// <summary>
        /// Plays the effect; onEnd runs once it has played its length (at once when the table lacks it).
        /// </summary>
        public void PlaySound(SoundEnum se, Action onEnd = null)
        {
            float length = PlaySoundfx(se) < 0 ? 0 : getSoundTime((int)se);
            if (onEnd != null)
                engine.StartCoroutine(_Util.DelayCallback(length, onEnd));
        }

        /// <summary>
        /// Silences the breath of the shot being prepared (while the guide talks) and brings it back.
        /// </summary>
        public void MutePrepareShootSound(bool mute)
        {
            var soundData = AWTableOP.Instance.Sound((int)SoundEnum.SE_READYBREATH);
            engine.SetVolume(loader.Load(soundData.path, Loader.ResCacheMode.Cache), mute ? 0 : soundData.volume * 0.01f);
        }

        /// <summary>
        /// The settings' switch: flips the mute of music or effects, saves it, tells the IGameState
        /// listeners and returns the new flags.
        /// </summary>
        public MuteType SwitchMute(MuteType type)
        {
            LocalDB.Instance.PlayerData.SetMute((int)type, !muteType.check(type));
            // The listeners hear it through a play-state machine of its own: the game's state stays as it is.
            new VELVEREN.FSM.GamePlayFSM().ChangeState(VELVEREN.FSM.GameState.MuteChanged);
            return muteType;
        }

    }

    /// <summary>
    /// SoundEngine's calls from SoundManager, in MuteType terms. flag holds the mute bits that apply to
    /// the clip: a muted clip plays silent.
    /// </summary>
    public partial class SoundEngine
    {
        public int Play(AudioClip c, bool loop, MuteType flag, float volumn)
        {
            int i = PlayClip(c, (int)flag, loop, volumn);
            if (i >= 0)
                sources[i].mute = flag != 0;
            return i;
        }

        public bool IsClipPlaying(AudioClip c, MuteType flag)
        {
            foreach (AudioSource source in sources)
                if (source.isPlaying && source.clip == c)
                    return true;
            return false;
        }

        public void Stop(string clipName, MuteType flag)
        {
            Stop(clipName);
        }

        // The channel mask: bit i is channel i.
        public void Stop(MuteType mask)
        {
            StopAllExcept(~(int)mask);
        }

        public void SetVolume(MuteType mask, float newVol, float time)
        {
            for (int i = 0; i < AUDIO_SOURCE_MAX_COUNT; i++)
                if (((1 << i) & (int)mask) != 0)
                    SetVolume(i, newVol, time);
        }

        public void StopAll()
        {
            StopAllExcept(0);
        }
    }
}
