using System.Collections.Generic;
using UnityEngine;

// The tick machines by name, ticked each frame by a runner object made with the first one; the
// default one is "NORMAL".
public class TickMachineManager : MonoBehaviour
{
    private static readonly Dictionary<string, TickMachine> machines = new Dictionary<string, TickMachine>();

    public static TickMachine GetDefaultTM()
    {
        return GetInstance("NORMAL");
    }

    public static TickMachine GetInstance(string name)
    {
        TickMachine tm;
        if (!machines.TryGetValue(name, out tm))
        {
            if (machines.Count == 0)
                new GameObject("TickMachineManager").AddComponent<TickMachineManager>();
            tm = machines[name] = new TickMachine();
        }
        return tm;
    }

    private void Update()
    {
        foreach (TickMachine tm in new List<TickMachine>(machines.Values))
            tm.Tick();
    }

    private void OnDestroy()
    {
        machines.Clear();
    }
}
