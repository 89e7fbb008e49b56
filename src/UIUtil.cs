using UnityEngine;

// UI helpers: puts an object and all its children (but one branch, when given) on a layer.
public static class UIUtil
{
    public static void ChangeChildLayer(Transform root, int layer, Transform except)
    {
        if (root == except)
        {
            return;
        }
        root.gameObject.layer = layer;
        foreach (Transform child in root)
        {
            ChangeChildLayer(child, layer, except);
        }
    }
}
