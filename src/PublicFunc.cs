using System;
using System.Collections;
using UnityEngine;

// Shared battle helpers: the screen's share of the design size, the bounce of a bullet off an
// enemy, and the objects a hit throws out.
public static class PublicFunc
{
    // The screen size over the 1080x1920 design size.
    public static Vector2 gameScreenPer
    {
        get { return new Vector2(Screen.width / 1080f, Screen.height / 1920f); }
    }

    // The flat (x, z) direction the bullet came in along, toward the enemy.
    public static Vector3 GetReflect(GameObject bullet, Control control)
    {
        if (bullet == null || control == null)
            return Vector3.up;
        Vector3 inDir = control.transform.position - bullet.transform.position;
        return new Vector3(inDir.x, inDir.z, 0f).normalized;
    }

    // The 2D direction the bullet bounces out along: back the way it came.
    public static Vector3 GetReflect_out(Vector3 reflect)
    {
        return -reflect;
    }

    // One step per object; each step makes the object ("Prefab/HitObject" or a blank one) under
    // parent and hands it to onCreate.
    public static IEnumerator CreateHitObjects(int count, Transform parent, Action<GameObject> onCreate)
    {
        for (int i = 0; i < count; i++)
            yield return CreateHitObject(parent, onCreate);
    }

    private static IEnumerator CreateHitObject(Transform parent, Action<GameObject> onCreate)
    {
        GameObject prefab = Resources.Load<GameObject>("Prefab/HitObject");
        GameObject obj = prefab != null ? UnityEngine.Object.Instantiate(prefab, parent) : new GameObject("HitObject");
        onCreate(obj);
        yield break;
    }
}
