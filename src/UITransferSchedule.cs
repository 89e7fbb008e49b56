// The transfer schedule panel: whether it is open.
public static class UITransferSchedule
{
    public static bool isOpen;
}
