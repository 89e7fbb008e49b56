using UnityEngine;

namespace VELVEREN.Data
{
    // Sounds shared by every scene; the standing field sound loops until another field replaces it.
    public static class CommonSE
    {
        private static AudioSource fieldSource;

        public static void StandingField(string sound)
        {
            if (fieldSource == null)
            {
                GameObject go = new GameObject("CommonSE");
                Object.DontDestroyOnLoad(go);
                fieldSource = go.AddComponent<AudioSource>();
            }
            fieldSource.clip = Resources.Load<AudioClip>(sound);
            fieldSource.loop = true;
            fieldSource.Play();
        }
    }
}
