using UnityEngine;

// Sizes an effect object: the object is scaled to its size class; switches an object on or off.
public static class GameObjectExtensions
{
    public static void RendererCenter(this GameObject go, ObjectSize size)
    {
        go.transform.localScale = Vector3.one * (0.25f + 0.25f * (int)size);
    }

    public static void Switch(this GameObject go, bool on)
    {
        MonoHelper.SetActive(go, on);
    }
}
