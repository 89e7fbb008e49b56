// Stand-in for UnityEngine.U2D's SpriteAtlas (engine not available): no packed textures, so GetSprite hands out a blank Sprite of the asked name.
namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public Sprite GetSprite(string name)
        {
            return new Sprite { name = name };
        }
    }
}
