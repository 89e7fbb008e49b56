// The activities traced.
public enum TraceEventType
{
    Activity_Slot_Machine
}
