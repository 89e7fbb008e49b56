// The battle's notice names.
public static class NoticeName
{
    public const string CallChangeHpForWeapon2 = "CallChangeHpForWeapon2";
    public const string CallAddBuff = "CallAddBuff";
}
