using System.Collections.Generic;

// The stage being played, as its bridge-blasting prompt sees it: the blast targets (by id), the
// trigger that is waiting, and the warning shown instead of the prompt.
public class stage
{
    public static readonly stage Instance = new stage();
    // Blast target infos by target id.
    public static readonly Dictionary<int, BridgeTargetInfo> blastDic = new Dictionary<int, BridgeTargetInfo>();
    // The blast target ids of the stage by slot.
    public readonly Dictionary<int, int> blastTargetListDic = new Dictionary<int, int>();
    public int triggerId = -1;
    public bool warningShown;

    public void DisPlayWarning()
    {
        warningShown = true;
    }
}
