using UnityEngine;

// Short tips shown to the player: the last one shown stays readable.
public class TipsManager
{
    public static readonly TipsManager Instance = new TipsManager();

    public string lastTip;

    public void showTipsErrorCenter(string text)
    {
        lastTip = text;
        Debug.LogWarning(text);
    }
}
