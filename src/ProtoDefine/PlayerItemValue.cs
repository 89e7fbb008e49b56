namespace ProtoDefine
{
    // One item the player holds: how many (bullets of a dungeon weapon) and its level (1: had).
    public class PlayerItemValue
    {
        public int count;
        public int Level;
    }
}
