namespace quarolio
{
    // Message to the server: the keys of a box change to target_amount, or by target_amount_change.
    public class KeyUpdate
    {
        public uint index_id;
        public long target_amount;
        public long target_amount_change;
    }
}
