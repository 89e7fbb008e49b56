namespace quarolio
{
    // Message to the server: the player's item index_id (a MiscItemType) changes to target_amount,
    // or by target_amount_change.
    public class ItemUpdate
    {
        public uint index_id;
        public long target_amount;
        public long target_amount_change;
    }
}
