using System;
using System.Collections.Generic;
using UnityEngine;
using VELVEREN.Loader;

// Loads equipment prefabs (arrows...) from the queued paths through the resource loader.
public abstract class EquipPrefabLoader
{
    protected string _path = "Prefabs/";
    public string _arrowNameToLoad;
    protected List<string> loadingPath = new List<string>();

    public abstract void LoadAsync(Transform root, Action<UnityEngine.Object> OnLoaded);

    // Hands each loaded prefab over with its path and name.
    protected void loadPrefab(Action<UnityEngine.Object, string, string> loaded)
    {
        foreach (string path in loadingPath)
        {
            ResLoaderMgr.Instance.LoadAsync(path, path, ResCacheMode.Cache, null, loaded);
        }
    }
}
