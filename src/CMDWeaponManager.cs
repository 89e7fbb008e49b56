using System.Collections.Generic;

// The bullet boxes the player unlocked, by weapon id.
public class CMDWeaponManager
{
    public static readonly CMDWeaponManager Instance = new CMDWeaponManager();

    public Dictionary<int, int> bulletBoxNumberList = new Dictionary<int, int>();
}
