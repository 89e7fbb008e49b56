// The bag's items: jewels (the player's diamonds) and treasure keys.
public enum BagItemEnum
{
    Item_Jewel,
    Item_TreasureKey
}
