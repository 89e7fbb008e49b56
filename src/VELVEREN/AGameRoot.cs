using UnityEngine;

namespace VELVEREN
{
    // The game's root object in the boot scene; it runs the data loading coroutines.
    public class AGameRoot : MonoBehaviour
    {
        public static AGameRoot Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
