/*
 * Adds a setLayer extension to GameObject; includeChildren defaults to true.
 */
using UnityEngine;

namespace Velvero {
    public static class GameObjectEx {
        public static void setLayer( this GameObject self, int layer, bool includeChildren = true ) {
        }
    }
}
