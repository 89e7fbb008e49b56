using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Game messages for the views listening on the game's facade (the coin counters and the like).
public static class MessageDispatcher
{
    public const string MSG_UPDATE_COIN = "MSG_UPDATE_COIN";

    public static void DispatchMsgToAA(string msg)
    {
        EventCenter.DispatchEvent(msg);
    }
}

// The menus' sound effects, played once each from Resources/Sound.
public class AudioScript : MonoSingleton<AudioScript>
{
    public static string[] Xiqu = { "xiqu_0", "xiqu_1", "xiqu_2", "xiqu_3", "xiqu_4", "xiqu_5" };
    public static string boxopen = "boxopen";

    public void PlayAomiSound(string clip)
    {
        gameObject.GetOrAddComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("Sound/" + clip));
    }
}

public static class SoundCtrl
{
    public static void PlaySE(string clip, int channel)
    {
        AudioScript.Instance.PlayAomiSound(clip);
    }
}

// Prefabs loaded once by path, handed out as new copies.
public class AssetCache : Singleton<AssetCache>
{
    private readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public GameObject getInstantiatedGameObject(string path)
    {
        GameObject prefab;
        if (!prefabs.TryGetValue(path, out prefab))
        {
            prefab = prefabs[path] = Resources.Load<GameObject>(path);
        }
        return Object.Instantiate(prefab);
    }
}

// The loading tips shown while a level loads; the map's unused assets are freed meanwhile.
public class LoadingTips : MonoSingleton<LoadingTips>
{
    public void showMySelfForStart()
    {
        gameObject.SetActive(true);
    }

    public IEnumerator RenderingResources()
    {
        yield return Resources.UnloadUnusedAssets();
    }
}

// A tip that shows for a while.
public class TipScript : MonoBehaviour
{
    // Shows the tip now and hides it after the given seconds.
    public void hide(float seconds)
    {
        gameObject.SetActive(true);
        CancelInvoke();
        Invoke("Hide", seconds);
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }
}
