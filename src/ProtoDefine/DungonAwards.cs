namespace ProtoDefine
{
    // A weapon a dungeon boss gives: the weapon, how many, and its fragments for a special one.
    public class weaponAward
    {
        public int id;
        public int count;
        public int fragment;
    }

    // An equipment a dungeon boss gives, and the level the player has it at (0: not yet had).
    public class equipAward
    {
        public int id;
        public int count;
        public int Level;
    }

    // One item of the dungeon boss shop.
    public class shopItem
    {
        public int ID;
        public bool isSell;
        public bool isHistory;
        public int types;
        public int level;
        public bool choice;
    }
}
