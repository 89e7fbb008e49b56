/*
 * Makes UI texts and attaches each to a Canvas found in the scene, or leaves it at the scene root
 * if there is none. Each text is kept in one shared list until ClearAllPopText destroys them all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The short texts that pop over the screen (a reward dropped...), until cleared.
public static class PopTextManager
{
    /// <summary>
    /// Holds every text made since the last clear.
    /// </summary>
    private static readonly List<GameObject> popTexts = new List<GameObject>();

    public static void PopDropReward(string text)
    {
        GameObject pop = new GameObject("PopText");
        pop.AddComponent<Text>().text = text;
        Canvas canvas = Object.FindObjectOfType<Canvas>();
        if (canvas != null)
        {
            // With false, the text keeps its local position, rotation and scale rather than its
            // world ones.
            pop.transform.SetParent(canvas.transform, false);
        }
        popTexts.Add(pop);
    }

    public static void ClearAllPopText()
    {
        foreach (GameObject pop in popTexts)
        {
            Object.Destroy(pop);
        }
        popTexts.Clear();
    }
}
