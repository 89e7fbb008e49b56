using System.Collections.Generic;
using UnityEngine;

// Opens the UI panels: the panel's prefab (Resources/UI/<name>) made anew, and the data it is
// opened with kept for it.
public class UICtrlManager
{
    public static readonly UICtrlManager Instance = new UICtrlManager();

    public Dictionary<string, object> openData = new Dictionary<string, object>();

    public GameObject OpenUI(string name, object data)
    {
        openData[name] = data;
        return Object.Instantiate(Resources.Load<GameObject>("UI/" + name));
    }
}
