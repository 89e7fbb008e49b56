using System.Collections.Generic;

// The player's character: the one in play in a level (none in the hall), told of each weapon
// unlocked so that it can take it up at once.
public class BoyCharacter
{
    public class Player
    {
        public List<int> weapons = new List<int>();

        public void OnUnLockWeapon(int weaponId)
        {
            weapons.Add(weaponId);
        }
    }

    public Player player;
}
