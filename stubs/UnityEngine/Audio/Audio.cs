// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener (engine not available): records what plays and for how long; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour, IFrameStep
    {
        readonly List<float> oneShots = new List<float>();
        bool playing, paused;
        float time;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool mute { get; set; }
        public bool bypassEffects { get; set; }
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public bool isPlaying { get { return playing || oneShots.Count > 0; } }

        public void Play()
        {
            playing = clip != null;
            time = 0f;
        }

        // The clip starts after delay seconds: its time counts up from -delay.
        public void PlayDelayed(float delay)
        {
            playing = clip != null;
            time = -delay;
        }

        public void Pause()
        {
            paused = playing;
            playing = false;
        }

        public void UnPause()
        {
            playing = paused;
            paused = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.volume = volume;
            source.PlayOneShot(clip);
            Object.Destroy(go, clip != null ? clip.length : 0f);
        }

        /// <summary>
        /// The volume scale is ignored and only the clip's length is kept as a countdown for
        /// isPlaying, while Unity mixes the clip at that volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null)
            {
                oneShots.Add(clip.length);
            }
        }

        public void Stop()
        {
            playing = false;
            time = 0f;
            oneShots.Clear();
        }

        void IFrameStep.FrameStep(float dt)
        {
            for (int i = oneShots.Count - 1; i >= 0; i--)
            {
                oneShots[i] -= dt;
                if (oneShots[i] <= 0f)
                {
                    oneShots.RemoveAt(i);
                }
            }
            if (!playing || clip == null)
            {
                playing = false;
                return;
            }
            time += dt;
            if (time >= clip.length)
            {
                if (loop && clip.length > 0f)
                {
                    time %= clip.length;
                }
                else
                {
                    playing = loop;
                    time = 0f;
                }
            }
        }
    }
}
