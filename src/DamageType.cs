// What dealt a shot's damage: the player's weapon, or an explosion set off in the scene.
public enum DamageType
{
    WEAPON,
    EXPLOSION,
}
