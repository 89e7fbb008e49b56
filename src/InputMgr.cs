using System.Collections.Generic;
using UnityEngine;

// The touches in progress, by finger id; they are dropped when the app is paused.
public class InputMgr : Singleton<InputMgr>
{
    public Dictionary<int, Vector2> dicTouches = new Dictionary<int, Vector2>();
}
