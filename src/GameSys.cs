using System;
using UnityEngine;

// The game's systems: the network, the models, the UI, the level order being played and the
// weapon reward levels of the level packs; it finds the captain's parts and loads panels and
// level-change backgrounds.
public class GameSys : Singleton<GameSys>
{
    public NetMgr _NetMgr = NetMgr.instance;
    public ModelMgr _ModelMgr = new ModelMgr();
    public UIMgr _UIMgr = new UIMgr();

    public int CurOrder;
    public bool levelMore;
    public bool levelTooMore;
    public int WeaponLevel_1, WeaponLevel_2, WeaponLevel_3, WeaponLevel_4, WeaponLevel_5;
    public int WeaponLevel_6, WeaponLevel_7, WeaponLevel_8, WeaponLevel_9, WeaponLevel_10;

    public T searchCaptain<T>(GameObject captain) where T : Component
    {
        return captain != null ? captain.GetComponent<T>() : null;
    }

    public T LoadBg<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        UnityEngine.Object.DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }

    public void LoadPanel(string path, Action<GameObject> onLoaded, Transform parent, Action onFailed)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            if (onFailed != null)
            {
                onFailed();
            }
            return;
        }
        onLoaded(UnityEngine.Object.Instantiate(prefab, parent));
    }
}
