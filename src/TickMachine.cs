using System.Collections.Generic;
using UnityEngine;

// The objects that tick with a battle: each frame the tickable ones are moved on.
public class TickMachine
{
    private readonly List<object> tasks = new List<object>();

    public void AddTickTask(object task)
    {
        if (task != null && !tasks.Contains(task))
            tasks.Add(task);
    }

    public void RemoveTickTask(object task)
    {
        tasks.Remove(task);
    }

    public void Tick()
    {
        foreach (object task in tasks.ToArray())
            if (task is ITickableObject tickable)
                tickable.Tick(Time.deltaTime);
    }
}
