using UnityEngine;
using UnityEngine.SceneManagement;
using VELVEREN.Util;

// 사운드 이펙트 시스템 프리팹은 동시에 여러개 두지 말것
namespace VELVEREN.Sound {
    /// <summary>
    /// Eight AudioSources live on this GameObject. Channel i indexes sources and the four fade
    /// arrays alike.
    /// </summary>
    public partial class SoundEngine : MonoSingleton<SoundEngine> {
        public const int AUDIO_SOURCE_MAX_COUNT = 8;
        /// 오디오 소스
        AudioSource[] sources;
        /// 원래 볼륨
        float[] oldVolume;
        /// 새로운 볼륨
        float[] newVolume;
        /// 보간 시작 시점
        float[] transitionStart;
        /// 보간 시간
        float[] transitionTime;
        /// 메인 카메라
        Transform cam;
        /// <summary>
        /// 해당 채널이 재생 중이라면 해당 볼륨으로 변경 요청
        /// </summary>
        /// <param name="i">채널</param>
        /// <param name="newVol">원하는 볼륨</param>
        public void SetVolume(int i, float newVol)
        {
            SetVolume(i, newVol, 0);
        }
        /// <summary>
        /// i must be 0 to 7, and an idle channel ignores the request. With time &gt; 0 the volume
        /// fades from its current level in Update. Otherwise it jumps at once and any running fade
        /// stops, since transitionTime becomes 0.
        /// </summary>
        public void SetVolume(int i, float newVol, float time)
        {
            if (sources[i].isPlaying)
            {
                oldVolume[i] = sources[i].volume;
                newVolume[i] = newVol;
                sources[i].volume = time > 0 ? oldVolume[i] : newVol;
                // Update measures elapsed time on this same clock.
                transitionStart[i] = Time.time;
                transitionTime[i] = time;
            }
        }

        /// <summary>
        /// 현재 재생 중인 모든 사운드 중 이 클립을 재생하는 소스를 대상으로 해당 볼륨으로 변경 요청
        /// </summary>
        /// <param name="c">클립</param>
        /// <param name="newVol">원하는 볼륨</param>
        public void SetVolume(AudioClip c, float newVol)
        {
            SetVolume(c, newVol, 0);
        }
        public void SetVolume(AudioClip c, float newVol, float time)
        {
            for (int i = 0; i < AUDIO_SOURCE_MAX_COUNT; i++)
            {
                // Only the first playing channel with this clip changes; later copies keep their
                // volume.
                if ((sources[i].isPlaying) && (sources[i].clip == c))
                {
                    oldVolume[i] = sources[i].volume;
                    newVolume[i] = newVol;
                    sources[i].volume = time > 0 ? oldVolume[i] : newVol;
                    transitionStart[i] = Time.time;
                    transitionTime[i] = time;
                    break;
                }
            }
        }
        /// <summary>
        /// 사운드 재생 함수
        /// </summary>
        /// <param name="c">클립</param>
        /// <param name="loop">루프 여부</param>
        /// <returns></returns>
        public int PlayClip(AudioClip c, bool loop)
        {
            return PlayClip(c, 0, loop, 1f);
        }

        /// <summary>
        /// 사운드 재생 함수 (n초 후 시작)
        /// </summary>
        /// <param name="c">클립</param>
        /// <param name="loop">루프 여부</param>
        /// <param name="time">딜레이 되는 시간</param>
        /// <returns></returns>
        public int PlayClip(AudioClip c, bool loop, float time)
        {
            int ch = PlayClip(c, 0, loop, 1f);
            if (ch >= 0 && time > 0)
                sources[ch].PlayDelayed(time);
            return ch;
        }
        /// <summary>
        /// 사운드 재생 함수
        /// </summary>
        /// <param name="c">클립</param>
        /// <param name="mask">비트마스크</param>
        /// <param name="loop">루프 여부</param>
        /// <param name="volumn">볼륨</param>
        /// <returns></returns>
        public int PlayClip(AudioClip c, int mask, bool loop, float volumn)
        {
            // Returns -1 when this clip is already playing at nonzero volume or all eight channels
            // are busy. A copy at volume 0 does not block.
            int result = -1;
            // 중복 재생 제외
            for (int i = 0; i < sources.Length; i++)
                if (sources[i].volume != 0 && sources[i].isPlaying == true && sources[i].clip == c)
                    return result;
            for (int i = 0; i < sources.Length; i++)
            {
                if (!sources[i].isPlaying)
                {
                    // Channels are reused for any clip, so every setting is reset: 2D, centred,
                    // unmuted, effects bypassed.
                    sources[i].bypassEffects = true;
                    sources[i].clip = c;
                    sources[i].loop = loop;
                    sources[i].volume = volumn;
                    sources[i].mute = false;
                    sources[i].panStereo = 0;
                    sources[i].spatialBlend = 0;
                    if (mask != 0)
                        sources[i].Stop();
                    sources[i].Play();
                    // This channel index can be passed to SetVolume(int, ...) or StopChannel.
                    result = i;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 현재 재생중인 소리를 확인 한다.
        /// </summary>
        /// <param name="soundName">사운드 이름</param>
        /// <param name="mask">비트마스크</param>
        /// <returns>재생 여부</returns>
        public bool IsPlaying(string soundName, int mask)
        {
            var result = false;
            var source = sources;
            var i = 0;
            // Matches by clip name only, among channels that are still playing, since a
            // stopped source keeps its clip.
            for (; i < source.Length; ++i)
            {
                var sound = source[i];
                if (sound.isPlaying && sound.clip != null && sound.clip.name == soundName)
                    break;
            }
            if (i < source.Length && source[i] != null)
                result = true;

            return result;
        }
        /// <summary>
        /// 이미 플레이되고 있고, 볼륨이 0 이라도 재생한다. (중복 재생 가능)
        /// </summary>
        /// <param name="c">클립</param>
        /// <param name="mask">비트마스크</param>
        /// <param name="loop">루프 여부</param>
        /// <param name="volumn">볼륨</param>
        /// <returns></returns>
        public int PlayClipForce(AudioClip c, int mask, bool loop, float volumn)
        {
            int result = -1;
            // There is no duplicate check, so one clip may occupy several channels. Returns -1
            // when all are busy.
            for (int i = 0; i < sources.Length; i++)
            {
                if (!sources[i].isPlaying)
                {
                    sources[i].bypassEffects = true;
                    sources[i].clip = c;
                    sources[i].loop = loop;
                    sources[i].volume = volumn;
                    sources[i].mute = false;
                    sources[i].panStereo = 0;
                    sources[i].spatialBlend = 0;
                    if (mask != 0)
                        sources[i].Stop();
                    sources[i].Play();
                    result = i;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 현재 재생중인 '클립' 을 검색해 정지시킨다
        /// </summary>
        public void StopClip(AudioClip c)
        {
            // 이미 플레이되고 있는 경우
            for (int i = 0; i < AUDIO_SOURCE_MAX_COUNT; i++)
            {
                // Stops every channel with this clip, unlike SetVolume(AudioClip), which changes
                // only the first.
                if (sources[i].isPlaying && sources[i].clip == c)
                {
                    sources[i].Stop();
                }
            }
        }
        /// <summary>
        /// 현재 재생중인 '클립' 을 검색해 정지시킨다
        /// </summary>
        public void Stop(string clipName)
        {
            // 이미 플레이되고 있는 경우
            for (int i = 0; i < AUDIO_SOURCE_MAX_COUNT; i++)
            {
                if (sources[i].isPlaying && sources[i].clip.name == clipName)
                {
                    sources[i].Stop();
                }
            }
        }
        /// <summary>
        /// 특정한 채널의 재생을 정지한다
        /// </summary>
        /// <param name="i">채널</param>
        public void StopChannel(int i)
        {
            if (sources[i].isPlaying)
            {
                sources[i].Stop();
            }
        }

        /// <summary>
        /// 비트 마스킹으로 검사해 전부 정지시킨다
        /// </summary>
        /// <param name="mask"></param>
        public void StopAllExcept(int mask)
        {
            // 채널 전체를 검색해서 비트 마스킹에 해당되는건 남겨두고 정지시킨다
            for (int i = 0; i < AUDIO_SOURCE_MAX_COUNT; i++)
            {
                // Bit i keeps channel i: mask 5 (binary 101) keeps channels 0 and 2, and mask 0
                // stops all.
                if (((1 << i) & mask) != 0)
                    continue;
                StopChannel(i);
            }
        }
        /// <summary>
        /// 씬이 로드되었을 때
        /// </summary>
        /// <param name="scene">씬 정보</param>
        /// <param name="mode">씬 로드타입</param>
        void OnLevelLoaded(Scene scene, LoadSceneMode mode)
        {
        }
        protected override void OnAwake()
        {
            // 기본 자료구조 할당
            sources = new AudioSource[AUDIO_SOURCE_MAX_COUNT];
            // These arrays run parallel to sources, one slot per channel.
            oldVolume = new float[AUDIO_SOURCE_MAX_COUNT];
            newVolume = new float[AUDIO_SOURCE_MAX_COUNT];
            transitionStart = new float[AUDIO_SOURCE_MAX_COUNT];
            transitionTime = new float[AUDIO_SOURCE_MAX_COUNT];
            for (int i = 0; i < AUDIO_SOURCE_MAX_COUNT; i++)
                sources[i] = gameObject.AddComponent<AudioSource>();

            // 예약어 등록
            SceneManager.sceneLoaded += OnLevelLoaded;
        }
        void Update()
        {
            // 각각의 소리를 확인해서 보간중이라면 보간을 수행해줌
            for (int i = 0; i < AUDIO_SOURCE_MAX_COUNT; i++)
            {
                // transitionTime 0 marks a channel that is not fading.
                if (transitionTime[i] != 0)
                {
                    // 시간 차이
                    float sub = Time.time - transitionStart[i];
                    // 제대로 보간이 됐으면
                    float result = Mathf.Lerp(oldVolume[i], newVolume[i], sub / transitionTime[i]);
                    // Snaps to the target within 0.01 and ends the fade. Once t reaches 1 this
                    // always holds.
                    if (Mathf.Abs(result - newVolume[i]) < 0.01f)
                    {
                        sources[i].volume = newVolume[i];
                        transitionTime[i] = 0;
                    }
                    else
                    {
                        sources[i].volume = result;
                    }
                }
            }
        }
    }
}
