using System;
using System.Collections.Generic;
using UnityEngine;

// The UI steps queued for the battle's end, started in order: each one's panel
// (prefab/uipanel/<name>) is shown, then the step is announced with it.
public class UITaskList
{
    public event Action<UITask> OnStart;
    private readonly List<UITask> tasks = new List<UITask>();

    // A step already queued is not queued twice.
    public bool TryAddUITask(string name, object param)
    {
        if (tasks.Exists(t => t.GetUITaskName() == name))
            return false;
        tasks.Add(new UITask(name, param));
        return true;
    }

    public void Start()
    {
        UITask[] running = tasks.ToArray();
        tasks.Clear();
        foreach (UITask task in running)
        {
            task.panel = AWUtils.LoadPrefabFromAssetBundle("prefab/uipanel/" + task.GetUITaskName());
            if (OnStart != null)
                OnStart(task);
        }
    }
}
