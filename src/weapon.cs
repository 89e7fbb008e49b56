// One weapon in the backpack: the ammo in its clip and the ammo given to it by videos.
public class weapon
{
    public int currentClip;
    public int bullet_val;
}
