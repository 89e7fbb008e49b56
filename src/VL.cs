using UnityEngine;

// Tagged debug logging: a tag and the values, on one line.
public static class VL
{
    public static void L(VLogType type, params object[] values)
    {
        Debug.Log("[" + type + "] " + string.Join(" ", values));
    }
}

public enum VLogType
{
    None,
    Test,
}
