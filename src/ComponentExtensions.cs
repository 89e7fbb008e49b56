using System;
using UnityEngine;
using UnityEngine.UI;

// The component of a type on an object, added when the object has none; and a few component
// helpers: an action run after a delay, an image's sprite loaded by name.
public static class ComponentExtensions
{
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T found = go.GetComponent<T>();
        return found != null ? found : go.AddComponent<T>();
    }

    public static T GetOrAddComponent<T>(this Component component) where T : Component
    {
        return component.gameObject.GetOrAddComponent<T>();
    }

    public static void DelayCoroutine(this MonoBehaviour mono, Action action, float delay)
    {
        mono.StartCoroutine(_Util.DelayCallback(delay, action));
    }

    public static void LoadSprite(this Image image, string name)
    {
        image.sprite = Resources.Load<Sprite>(name);
    }
}
