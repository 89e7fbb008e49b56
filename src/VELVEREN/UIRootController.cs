using UnityEngine;

namespace VELVEREN
{
    // The root of the game's UI; background work that belongs to the UI runs on it.
    public class UIRootController : MonoSingleton<UIRootController>
    {
        public MonoBehaviour guiRoot
        {
            get { return this; }
        }
    }
}
