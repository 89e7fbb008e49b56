/*
 * Draws a box and a toggle button near the top of the screen; RepeatButton is true on each GUI
 * call while held, so mShowGui flips repeatedly during a press.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowABTestCtrl : MonoBehaviour
{
    private bool mShowGui = false;

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        style.fontSize = 30;
        style.normal.background = null;    //设置背景填充  
        style.normal.textColor = new Color(1, 0, 0);   //设置字体颜色

        GUI.Box(new Rect(Screen.width * 0.4f, Screen.height * 0.05f, Screen.width * 0.2f, Screen.height * 0.8f), "");
        if (GUI.RepeatButton(new Rect(Screen.width * 0.4f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.height * 0.1f), "显示/关闭", style))
        {
            mShowGui = !mShowGui;
        }
        if (!mShowGui)
        {
            return;
        }
    }
}
