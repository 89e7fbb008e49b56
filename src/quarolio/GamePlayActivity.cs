/*
 * Gets the current Android activity on first use by reading UnityPlayer's static currentActivity
 * through JNI, then keeps it in a field so later calls reuse the same object.
 */
using UnityEngine;

namespace quarolio
{
    // The game's running Android activity, as Java calls take it.
    public static class GamePlayActivity
    {
        private static AndroidJavaObject _instance;

        public static AndroidJavaObject Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
                }
                return _instance;
            }
        }
    }
}
