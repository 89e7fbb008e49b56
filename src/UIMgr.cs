using UnityEngine;

// The UI of the game's systems: the canvas that shows short popup texts.
public class UIMgr
{
    private readonly UICanvas canvas = new UICanvas();

    public UICanvas getUICanvas()
    {
        return canvas;
    }

    // Shows a popup text in a bar or as a toast; the last one shown is kept.
    public class UICanvas
    {
        public string LastPopup;

        public void popupBar(string text)
        {
            LastPopup = text;
            Debug.Log(text);
        }

        public void popupToast(string text)
        {
            LastPopup = text;
            Debug.Log(text);
        }
    }
}
