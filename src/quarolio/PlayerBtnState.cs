namespace quarolio
{
    // The practice menu's button for the weapon shown.
    public enum PlayerBtnState
    {
        Enter,
        Equip,
        Purchase
    }
}
