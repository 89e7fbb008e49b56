using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The battle's shared settings and helpers: hit-effect files per material, the camera's reaction
// to each material, depth range of the field, and sound-effect playback.
public static class GameMngr
{
    public static float g_PingHeight = 0.5f;
    public static float g_MinZ = 10f;
    public static float g_MaxZ = 50f;

    public static List<HitEnv> env_material_shape_cfg = new List<HitEnv>
    {
        new HitEnv("Def", EnvMaterials.Def),
        new HitEnv("Ground", EnvMaterials.Ground),
        new HitEnv("Eye", EnvMaterials.Eye),
        new HitEnv("Coin", EnvMaterials.Coin)
    };

    // Sounds configured per material; a material without one stays silent.
    public static Dictionary<EnvMaterials, quarolio.AudioDataDefine> materialAudio = new Dictionary<EnvMaterials, quarolio.AudioDataDefine>();

    private static AudioSource sfx;

    public static GameObject GameObjectInstantiate(GameObject prefab, Transform parent)
    {
        return Object.Instantiate(prefab, parent);
    }

    public static quarolio.AudioDataDefine getMaterialsAudioCfg(EnvMaterials mat)
    {
        quarolio.AudioDataDefine cfg;
        materialAudio.TryGetValue(mat, out cfg);
        return cfg;
    }

    // Ground and hit points keep the camera a while and lift it more than other materials.
    public static MatData getMaterialCfg(EnvMaterials mat)
    {
        MatData data = new MatData();
        bool heavy = mat == EnvMaterials.Ground || mat == EnvMaterials.HitPoint;
        data.delayTime = heavy ? 0.3f : 0.1f;
        data.cameraHeight = heavy ? 5f : 3f;
        return data;
    }

    // Plays a clip on the given object, or on a shared one when there is none.
    public static void PlaySFX(GameObject gameObject, AudioClip aud, bool loops)
    {
        AudioSource source;
        if (gameObject != null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        else
        {
            if (sfx == null)
            {
                sfx = new GameObject("SFX").AddComponent<AudioSource>();
            }
            source = sfx;
        }
        source.clip = aud;
        source.loop = loops;
        source.Play();
    }

    public static void PlaySFX_Bundle(string path, bool loops)
    {
        PlaySFX(null, Resources.Load<AudioClip>("Audio/" + Path.GetFileNameWithoutExtension(path)), loops);
    }
}
