// Stand-in for UnityEngine's Animator (engine not available): records the state played and the parameters set; the state's time advances each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int shortNameHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }

        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
        }
    }

    public class Animator : Behaviour, IFrameStep
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        AnimatorStateInfo state;
        bool playback;

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name)
            {
                h = (h ^ c) * 16777619;
            }
            lock (names)
            {
                names[(int)h] = name;
            }
            return (int)h;
        }

        AnimationClip Clip(int hash)
        {
            string name;
            if (runtimeAnimatorController == null || !names.TryGetValue(hash, out name))
            {
                return null;
            }
            foreach (AnimationClip c in runtimeAnimatorController.animationClips)
            {
                if (c != null && c.name == name)
                {
                    return c;
                }
            }
            return null;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            AnimationClip clip = Clip(stateNameHash);
            state = new AnimatorStateInfo { shortNameHash = stateNameHash, normalizedTime = normalizedTime, length = clip != null ? clip.length : 1f };
        }

        /// <summary>
        /// The transition duration is ignored, so the state is switched at once; Unity blends into
        /// it over that time.
        /// </summary>
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0f)
        {
            Play(stateHashName, layer, normalizedTimeOffset);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return state;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip clip = Clip(state.shortNameHash);
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip } };
        }

        /// <summary>
        /// Here this only freezes the state's clock, whereas Unity's playback mode replays frames
        /// recorded beforehand.
        /// </summary>
        public void StartPlayback()
        {
            playback = true;
        }

        T Get<T>(int id)
        {
            object v;
            return parameters.TryGetValue(id, out v) && v is T ? (T)v : default(T);
        }

        /// <summary>
        /// Parameters are only stored for the Get calls; nothing here reads them, so, unlike Unity,
        /// setting one never causes a state transition.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            parameters[StringToHash(name)] = value;
        }

        public bool GetBool(string name)
        {
            return Get<bool>(StringToHash(name));
        }

        public void SetInteger(string name, int value)
        {
            parameters[StringToHash(name)] = value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[StringToHash(name)] = value;
        }

        void IFrameStep.FrameStep(float dt)
        {
            if (!playback && state.shortNameHash != 0)
            {
                state.normalizedTime += dt * speed / Mathf.Max(state.length, 1e-4f);
            }
        }
    }
}
