using UnityEngine;
using UnityEngine.U2D;

// The unlock panel shown after a settlement, with the atlas of the unlocked items' icons.
public class UnlockPanel : MonoBehaviour
{
    public SpriteAtlas spriteAtlas;
}
