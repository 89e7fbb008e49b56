namespace quarolio
{
    // The player's items counted by the server.
    public enum MiscItemType
    {
        GOLD,
        KEY
    }
}
