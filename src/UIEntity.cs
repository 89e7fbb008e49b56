using UnityEngine;

// One UI entity (a layer or a window) of the GuiSystem.
public class UIEntity : MonoBehaviour
{
    // The window of that kind in the entity (added when it has none yet).
    public T GetUiWindow<T>() where T : Component
    {
        T window = GetComponentInChildren<T>();
        return window != null ? window : gameObject.AddComponent<T>();
    }
}
