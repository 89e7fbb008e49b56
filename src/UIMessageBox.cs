using UnityEngine;
using UnityEngine.UI;

// A message box over the other panels.
public class UIMessageBox : MonoBehaviour
{
    public Text tips;

    // Puts the box above every other panel.
    public void ResetRootPanelDepth()
    {
        transform.SetAsLastSibling();
    }

    public void InitErrorTips(string message)
    {
        tips.text = message;
    }
}
