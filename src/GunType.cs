// The guns by weapon id.
public enum GunType
{
    pistol = 1,
    sniper = 3,
    shotgun = 4
}
