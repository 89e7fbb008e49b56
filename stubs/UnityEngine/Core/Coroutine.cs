// Stand-in for UnityEngine's coroutine types (engine not available): Coroutine, the yield instructions and AsyncOperation, resumed by the EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Fixed, Normal, EndOfFrame }

        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        double until;
        int frame, tick;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready(Phase phase)
        {
            switch (wait)
            {
                case WaitForFixedUpdate _:
                    return phase == Phase.Fixed && tick < EngineLoop.tick;
                case WaitForEndOfFrame _:
                    return phase == Phase.EndOfFrame && tick < EngineLoop.tick;
                case Coroutine other:
                    return phase == Phase.Normal && other.done;
                case AsyncOperation op:
                    return phase == Phase.Normal && op.isDone;
                default:
                    return phase == Phase.Normal && Time.frameCount > frame && EngineLoop.now >= until - 1e-6;
            }
        }

        internal void Advance()
        {
            while (!done && !owner.destroyed)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (done)
                    return;
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                wait = top.Current;
                if (wait is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                frame = Time.frameCount;
                tick = EngineLoop.tick;
                until = wait is WaitForSeconds w ? EngineLoop.now + w.seconds : 0;
                return;
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;

        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;

        public override bool keepWaiting => predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int readyFrame;

        /// <summary>
        /// Completion here only waits until the frame count reaches readyFrame, and progress jumps
        /// straight from 0 to 1, while Unity takes both from the real load and can report progress
        /// in between.
        /// </summary>
        public virtual bool isDone => Time.frameCount >= readyFrame;
        public virtual float progress => isDone ? 1f : 0f;
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object loaded;

        public Object asset => loaded;
    }
}
