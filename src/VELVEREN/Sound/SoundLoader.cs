/*
 * Loads AudioClips by name from the Resources "Sound" folder and can keep them in a name-keyed
 * dictionary. Load checks that dictionary first and otherwise loads synchronously. LoadAsync runs
 * a coroutine on SoundEngine.Instance and then calls jobdone. Both paths store the clip only when
 * mode includes Cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using quarolio;

namespace VELVEREN.Sound
{
    public class SoundLoader : Loader.IDirectLoader<AudioClip>
    {
        private Dictionary<string, AudioClip> container = new Dictionary<string, AudioClip>();

        private const string SoundFolder = "Sound";//声音资源目录
        public AudioClip Load(string name, Loader.ResCacheMode mode)
        {
            AudioClip clip;
            if (!container.TryGetValue(name, out clip))
            {
                clip = Resources.Load<AudioClip>(SoundFolder + "/" + name);
                // A missing clip loads as null and is stored as null too. Later Load calls return
                // that null without reloading.
                if ((mode & Loader.ResCacheMode.Cache) != 0)
                    container[name] = clip;
            }
            return clip;
        }

        public void LoadAsync(string name, Loader.ResCacheMode mode, Action<AudioClip, string> jobdone)
        {
            SoundEngine.Instance.StartCoroutine(asyncLoad(SoundFolder + "/" + name, name, mode, jobdone));
        }

        private IEnumerator asyncLoad(string path, string name, Loader.ResCacheMode mode, Action<AudioClip, string> jobdone)
        {
            // The async path skips the dictionary and overwrites any stored entry.
            ResourceRequest request = Resources.LoadAsync<AudioClip>(path);
            yield return request;
            AudioClip clip = request.asset as AudioClip;
            if ((mode & Loader.ResCacheMode.Cache) != 0)
                container[name] = clip;
            jobdone(clip, name);
        }

    }


}//space
