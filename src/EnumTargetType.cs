// Kinds a target can be, as bit numbers of its type flags (TargetTypeManager.targetType).
public enum EnumTargetType
{
    CAN_SPEEDUP = 0,
    SPEEDUP_FORK = 1,
    SPEEDUP_VEHICLE = 2,
    SPEEDUP_STACK = 3,
    SPEEDUP_STACK2 = 4,
}
