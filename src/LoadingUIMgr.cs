/*
 * Awake publishes this component as the static I, and Update runs the front action of popUpQueue
 * once each frame. The list stays sorted by priority, with equal priorities in the order they were
 * added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The loading layer over the screens: its faded rect, its button, its red edge, and the queue of
// pop-ups that run one after another, one a frame, lower priority first.
public class LoadingUIMgr : MonoBehaviour
{
    public class LoadingRect : MonoBehaviour
    {
        public float alpha
        {
            get { return GetComponent<CanvasGroup>().alpha; }
            set { GetComponent<CanvasGroup>().alpha = value; }
        }

        public void SetAsLastSibling()
        {
            transform.SetAsLastSibling();
        }
    }

    public class PopUpQueue
    {
        private readonly List<KeyValuePair<int, Action>> actions = new List<KeyValuePair<int, Action>>();

        public void AddActionCore(Action action, int priority = 0)
        {
            // Inserting before the first greater key keeps ties first-in-first-out: with keys
            // 0,1,1,2, a new priority 1 lands at index 3.
            int at = actions.FindIndex(a => a.Key > priority);
            actions.Insert(at < 0 ? actions.Count : at, new KeyValuePair<int, Action>(priority, action));
        }

        public PopUpQueue Copy()
        {
            PopUpQueue copy = new PopUpQueue();
            // The copy has its own list of the same delegates, so adding to or running either
            // leaves the other unchanged.
            copy.actions.AddRange(actions);
            return copy;
        }

        public int QueueCount()
        {
            return actions.Count;
        }

        public void RunNext()
        {
            if (actions.Count > 0)
            {
                Action next = actions[0].Value;
                // Removed before running, so an action that throws or adds entries is not left at
                // the front.
                actions.RemoveAt(0);
                next();
            }
        }
    }

    public static LoadingUIMgr I;

    public LoadingRect Rect;
    public Button ib;
    public GameObject redSide;
    public PopUpQueue popUpQueue = new PopUpQueue();

    private void Awake()
    {
        I = this;
    }

    private void Update()
    {
        popUpQueue.RunNext();
    }
}
