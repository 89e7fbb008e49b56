using System.Collections.Generic;
using UnityEngine;

// Plays a sound of Resources/Sound on its channel's source (made on its own object when first asked for).
public class S_AudioCenter : MonoSingleton<S_AudioCenter>
{
    private readonly Dictionary<AudioID, AudioSource> sources = new Dictionary<AudioID, AudioSource>();

    public static S_AudioCenter m_Instance
    {
        get { return Instance; }
    }

    // A 2D sound plays where the listener is; a 3D one at the given position.
    public void Play(string name, AudioID id, bool is2D, bool loop, Vector3 position)
    {
        AudioSource source;
        if (!sources.TryGetValue(id, out source))
        {
            source = new GameObject(id.ToString()).AddComponent<AudioSource>();
            source.transform.SetParent(transform);
            sources[id] = source;
        }
        source.spatialBlend = is2D ? 0f : 1f;
        source.transform.position = position;
        source.loop = loop;
        source.clip = Resources.Load<AudioClip>("Sound/" + name);
        source.Play();
    }
}
