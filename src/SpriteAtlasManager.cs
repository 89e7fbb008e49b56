using UnityEngine;
using UnityEngine.U2D;

// The icon atlases by kind (Resources/SpriteAtlas/<kind>).
public class SpriteAtlasManager
{
    public SpriteAtlas GetIcon(neocfg.UIDefine.IconType type)
    {
        return Resources.Load<SpriteAtlas>("SpriteAtlas/" + type);
    }
}
