using System.Collections.Generic;
using UnityEngine;

// The game's UI entities (layers and windows) by name, each made on its own object when first
// asked for.
public static class GuiSystem
{
    private static readonly Dictionary<string, UIEntity> entities = new Dictionary<string, UIEntity>();

    public static UIEntity GetUIEntity(string name)
    {
        UIEntity entity;
        if (!entities.TryGetValue(name, out entity) || entity == null)
        {
            entity = new GameObject(name).AddComponent<UIEntity>();
            entities[name] = entity;
        }
        return entity;
    }

    // The system mask: a dark screen over the UI that takes the touches while it is open.
    private static GameObject systemMask;

    public static GameObject CreateSystemMask(float alpha)
    {
        GameObject mask = new GameObject("SystemMask");
        mask.AddComponent<UnityEngine.UI.Image>().color = new Color(0f, 0f, 0f, alpha);
        mask.SetActive(false);
        return mask;
    }

    // Shows the mask for the given seconds (replacing one already open).
    public static void OpenSystemMask(GameObject mask, float seconds)
    {
        CloseSystemMask();
        systemMask = mask;
        mask.SetActive(true);
        LeanTween.delayedCall(mask, seconds, () => { if (systemMask == mask) CloseSystemMask(); });
    }

    public static void CloseSystemMask()
    {
        if (systemMask != null)
            Object.Destroy(systemMask);
        systemMask = null;
    }
}
