// Stand-in for UnityEngine's ParticleSystem (engine not available): records playing state and its main settings; a non-looping system stops after its delay and duration; no particles are simulated.
namespace UnityEngine
{
    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        Curve = 1,
        TwoCurves = 2,
        TwoConstants = 3
    }

    public class ParticleSystem : Component, IFrameStep
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get; set; }
            public float constantMax { get; set; }

            public static implicit operator MinMaxCurve(float value)
            {
                return new MinMaxCurve { constant = value, constantMax = value };
            }
        }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration { get { return system.duration; } set { system.duration = value; } }
            public MinMaxCurve startDelay { get { return system.startDelay; } set { system.startDelay = value; } }
        }

        float duration = 5f, time;
        bool loop = true, playing;
        MinMaxCurve startDelay;

        public MainModule main { get { return new MainModule(this); } }

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
            {
                p.playing = true;
                p.time = 0f;
            }
        }

        void IFrameStep.FrameStep(float dt)
        {
            if (!playing)
            {
                return;
            }
            time += dt;
            // With TwoConstants, the larger delay is always used, unlike Unity, which picks a
            // random delay between the two values.
            float delay = startDelay.mode == ParticleSystemCurveMode.TwoConstants ? startDelay.constantMax : startDelay.constant;
            if (!loop && time >= delay + duration)
            {
                playing = false;
            }
        }
    }
}
