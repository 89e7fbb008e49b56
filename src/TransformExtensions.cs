using UnityEngine;

// Moves a transform on behalf of the object that owns the move; parents it with a plain local
// transform; puts every renderer under it on a sorting layer.
public static class TransformExtensions
{
    public static void SetPosition(this Transform trans, Vector3 position, Object owner)
    {
        trans.position = position;
    }

    public static void SetParentNormal(this Transform trans, Transform parent)
    {
        trans.SetParent(parent, false);
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    public static void SetSortingLayerRecursively(this Transform trans, string layerName)
    {
        foreach (Renderer renderer in trans.GetComponentsInChildren<Renderer>(true))
        {
            renderer.sortingLayerName = layerName;
        }
    }
}
