using UnityEngine;

namespace ixdato
{
    // The scene's root object: the node the UI effects (Utils.PlayEffect) are placed under.
    public class GameRoot : MonoBehaviour
    {
        public static GameRoot Instance { get; private set; }

        public Transform effectNode;

        private void Awake()
        {
            Instance = this;
        }
    }
}
