using UnityEngine;
using UnityEngine.UI;

// The game's shared UI helpers.
public static class Common
{
    // Shows a short tip with the text under parent.
    public static void ShowTips(string text, Transform parent)
    {
        GameObject tips = Object.Instantiate(Resources.Load<GameObject>("prefabs/ui/panels/Tips"), parent);
        Text label = tips.GetComponentInChildren<Text>();
        if (label != null)
        {
            label.text = text;
        }
    }
}
