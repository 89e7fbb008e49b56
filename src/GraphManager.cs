using System;
using UnityEngine;

// Opens a UI view (its prefab is Resources/UI/<view type>) and hands it to the caller to fill.
public class GraphManager : Singleton<GraphManager>
{
    public void ShowUIView<T>(Action<T> configure) where T : Component
    {
        configure(UnityEngine.Object.Instantiate(Resources.Load<T>("UI/" + typeof(T).Name)));
    }
}
