using System;
using System.Collections;
using UnityEngine;

// The game's main object: it runs the queued battle tasks (a target's report after its death
// delay and the like).
public partial class Main : MonoBehaviour
{
    private static Main sInstance;
    public readonly TaskProcess process = new TaskProcess();

    public static Main m_Instance
    {
        get
        {
            if (sInstance == null)
                sInstance = new GameObject("Main").AddComponent<Main>();
            return sInstance;
        }
    }

    private void Awake()
    {
        sInstance = this;
        process.owner = this;
    }

    // Tasks run after a delay, one after another when queued.
    public class TaskProcess
    {
        public MonoBehaviour owner;
        private float mLastDue;

        // queued: runs no earlier than the task queued before it; afterLast: its delay counts
        // from that task rather than from now.
        public void AddTaskQueueAfterAction(Action action, bool queued, bool afterLast, float delay)
        {
            float start = afterLast ? Mathf.Max(mLastDue, Time.time) : Time.time;
            float due = start + delay;
            if (queued)
            {
                due = Mathf.Max(due, mLastDue);
                mLastDue = due;
            }
            owner.StartCoroutine(Run(action, due));
        }

        private static IEnumerator Run(Action action, float due)
        {
            while (Time.time < due)
                yield return null;
            action();
        }
    }
}
