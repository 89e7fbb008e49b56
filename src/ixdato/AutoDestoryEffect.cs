using UnityEngine;

namespace ixdato
{
    // Removes an effect object once it has played for Durtion seconds.
    public class AutoDestoryEffect : MonoBehaviour
    {
        public float Durtion;

        private void Start()
        {
            Destroy(gameObject, Durtion);
        }
    }
}
