using UnityEngine;
using UnityEngine.Events;

// Short forms the UI code uses: a listener added to an event, a component's object shown or hidden.
public static class UnityEventExtensions
{
    public static void Add(this UnityEvent unityEvent, UnityAction action)
    {
        unityEvent.AddListener(action);
    }

    public static void SetActive(this Component component, bool isActive)
    {
        component.gameObject.SetActive(isActive);
    }
}
