// The weapon parts builder: whether it shows the buff info.
public class BuildWeaponPartsCtr
{
    public static readonly BuildWeaponPartsCtr instance = new BuildWeaponPartsCtr();

    public bool isInBuffInfo;
}
