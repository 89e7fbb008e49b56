/*
 * One panel per type is cached statically; ShowPanel and HidePanel both go through Find and only
 * toggle the panel's GameObject, doing nothing when none is found.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Shows and hides the battle's panels by type; a panel is found in the scene the first time.
public static class UIManagerment
{
    private static readonly Dictionary<Type, MonoBehaviour> panels = new Dictionary<Type, MonoBehaviour>();

    private static T Find<T>() where T : MonoBehaviour
    {
        MonoBehaviour panel;
        // Unity's null check also catches a cached panel that was destroyed, so it is searched for
        // again.
        if (!panels.TryGetValue(typeof(T), out panel) || panel == null)
        {
            // Called without arguments this skips inactive objects; a miss is not cached, so later
            // calls search again.
            panel = UnityEngine.Object.FindObjectOfType<T>();
            if (panel != null)
            {
                panels[typeof(T)] = panel;
            }
        }
        return panel as T;
    }

    public static void ShowPanel<T>() where T : MonoBehaviour
    {
        T panel = Find<T>();
        if (panel != null)
        {
            panel.gameObject.SetActive(true);
        }
    }

    public static void HidePanel<T>() where T : MonoBehaviour
    {
        T panel = Find<T>();
        if (panel != null)
        {
            panel.gameObject.SetActive(false);
        }
    }
}
