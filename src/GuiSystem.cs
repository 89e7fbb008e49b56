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
}
