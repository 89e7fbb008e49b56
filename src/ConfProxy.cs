// The configs of the battle's items.
public class ConfProxy
{
    // An item the player holds, by its kind.
    public class ItemInfo
    {
        public DataUpdateConst.kItemTypeConst type;
    }
}
