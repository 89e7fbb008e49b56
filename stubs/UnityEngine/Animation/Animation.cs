// Stand-in for UnityEngine's legacy Animation, AnimationState, AnimationClip and AnimationEvent (engine not available): records the clip played; a played clip stops after its length unless it loops.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

        /// <summary>
        /// The body is empty, so nothing is posed, whereas Unity sets the object's transforms to
        /// the clip at that time.
        /// </summary>
        public void SampleAnimation(GameObject go, float time)
        {
        }
    }

    public class AnimationEvent
    {
        public string stringParameter { get; set; }
    }

    [System.Serializable]
    public class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
    }

    public class Animation : Behaviour, IFrameStep, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        public bool isPlaying
        {
            get
            {
                return states.Exists(s => s.enabled);
            }
        }

        AnimationState Find(string name)
        {
            return states.Find(s => s.name == name);
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = Find(name);
                if (s == null && clip != null && clip.name == name)
                {
                    AddClip(clip, name);
                    s = Find(name);
                }
                return s;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode });
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public int GetClipCount()
        {
            return states.Count;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in states)
            {
                other.enabled = false;
            }
            s.time = 0f;
            s.enabled = true;
            return true;
        }

        /// <summary>
        /// The fade length is ignored, so the clip starts at once as with Play; Unity blends it in
        /// over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            Play(animation);
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = Find(name);
            return s != null && s.enabled;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public void Rewind()
        {
            foreach (AnimationState s in states)
            {
                s.time = 0f;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return states.ToArray().GetEnumerator();
        }

        void IFrameStep.FrameStep(float dt)
        {
            foreach (AnimationState s in states)
            {
                if (!s.enabled)
                {
                    continue;
                }
                s.time += dt * s.speed;
                if (s.time >= s.length && s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong && s.wrapMode != WrapMode.ClampForever)
                {
                    s.enabled = false;
                    s.time = 0f;
                }
            }
        }
    }
}
