// The ad positions.
public static class AdConfig
{
    public const string POS_KEY = "SlotMachineKey";
}
