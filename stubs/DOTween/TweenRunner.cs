// Stand-in helper for the tween libraries (DOTween, LeanTween; not available): one hidden object whose Update steps every live tween.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal interface ITweenStep
    {
        // Advances by one frame; false when the tween is over and must be dropped.
        bool Step();
    }

    internal sealed class TweenRunner : MonoBehaviour
    {
        private static TweenRunner runner;
        private static readonly List<ITweenStep> items = new List<ITweenStep>();

        internal static ITweenStep[] Snapshot() => items.ToArray();

        internal static void Add(ITweenStep item)
        {
            if (runner == null)
            {
                // First use, or the old runner was destroyed with every object (EngineLoop.Reset): its tweens go with it.
                items.Clear();
                GameObject go = new GameObject("[TweenRunner]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            items.Add(item);
        }

        private void Update()
        {
            if (runner != this)
            {
                return;
            }
            foreach (ITweenStep item in items.ToArray())
            {
                bool alive = false;
                try
                {
                    alive = item.Step();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
                if (!alive)
                {
                    items.Remove(item);
                }
            }
        }
    }
}
