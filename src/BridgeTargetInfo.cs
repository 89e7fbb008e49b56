using System.Collections.Generic;

// A bridge that a blast target brings down: its actions (trigger ids by step) and whether its
// trigger has been realized.
public class BridgeTargetInfo
{
    public readonly Dictionary<int, int> action = new Dictionary<int, int>();
    public bool hasRealized;
}
