/*
 * Both overloads end in one builder; the one without a parent passes null, so its position and
 * rotation become world values.
 */
using UnityEngine;

// Produces the scene objects of the physics mini-games by id (Resources/Produce/<id>).
public static class HU_Procduce
{
    public static GameObject ProduceObj(int id, Vector3 pos, Quaternion rot)
    {
        return ProduceObj(id, null, pos, rot);
    }

    public static GameObject ProduceObj(int id, Transform parent, Vector3 pos, Quaternion rot)
    {
        GameObject prefab = Resources.Load<GameObject>("Produce/" + id);
        // A missing prefab still yields an empty object named Produce_<id>, so callers never get
        // null.
        GameObject obj = prefab != null ? Object.Instantiate(prefab) : new GameObject("Produce_" + id);
        obj.transform.SetParent(parent, false);
        obj.transform.localPosition = pos;
        obj.transform.localRotation = rot;
        return obj;
    }
}
