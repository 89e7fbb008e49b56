using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

namespace Loader
{
    // Loads the game's sprite atlases once the boot has read the init data.
    public class AtlasMng
    {
        public static readonly AtlasMng instance = new AtlasMng();

        private readonly Dictionary<string, SpriteAtlas> atlases = new Dictionary<string, SpriteAtlas>();

        public void start()
        {
            atlases[Global._atlasName] = Resources.Load<SpriteAtlas>(Global._atlasName);
        }
    }
}
