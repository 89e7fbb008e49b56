// Stand-in for NGUI's NGUITools helpers (NGUI not available).
using UnityEngine;

namespace NGUI
{
    public static class NGUITools
    {
        public static void SetActive(GameObject go, bool state)
        {
            go.SetActive(state);
        }
    }
}
