// The engine's built-in layers, by number.
public enum LayerMaskType
{
    Default = 0,
    TransparentFX = 1,
    IgnoreRaycast = 2,
    Water = 4,
    UI = 5
}
