// Effects the prefab pool plays on a fire arrow: critical, high class, explosion.
public enum EFFECT
{
    FIRE_CLITICAL,
    FIRE_HIGH_CLASS,
    FIRE_EXPLOSION
}
