// Stand-in for UnityEngine's AnimationCurve and Keyframe (engine not available): keys sorted by time, evaluated linearly between keys.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            outTangent = 0f;
        }
    }

    public class AnimationCurve
    {
        readonly List<Keyframe> list = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public Keyframe[] keys
        {
            get { return list.ToArray(); }
            set
            {
                list.Clear();
                foreach (Keyframe k in value ?? new Keyframe[0])
                {
                    AddKey(k);
                }
            }
        }

        // Inserts in time order; a key at a time already present is refused (-1).
        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < list.Count && list[i].time < key.time)
            {
                i++;
            }
            if (i < list.Count && list[i].time == key.time)
            {
                return -1;
            }
            list.Insert(i, key);
            return i;
        }

        /// <summary>
        /// Tangents, outTangent included, are ignored here; Unity interpolates between keys with
        /// Hermite curves shaped by them.
        /// </summary>
        public float Evaluate(float time)
        {
            if (list.Count == 0)
            {
                return 0f;
            }
            if (time <= list[0].time)
            {
                return list[0].value;
            }
            for (int i = 1; i < list.Count; i++)
            {
                Keyframe b = list[i];
                if (time <= b.time)
                {
                    Keyframe a = list[i - 1];
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            }
            return list[list.Count - 1].value;
        }
    }
}
