// Stand-in for UnityEngine's Rigidbody (engine not available): velocity, forces and gravity integrated in the player loop's fixed step.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public class Rigidbody : Component, IFixedStep
    {
        Vector3 force, torque;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float maxAngularVelocity { get; set; } = 7f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        /// <summary>
        /// Returns the transform position, unlike Unity, which offsets it by the body's
        /// centerOfMass.
        /// </summary>
        public Vector3 worldCenterOfMass { get { return transform.position; } }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    force += f;
                    break;
                case ForceMode.Acceleration:
                    force += f * mass;
                    break;
                case ForceMode.Impulse:
                    velocity += f / mass;
                    break;
                default:
                    velocity += f;
                    break;
            }
        }

        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            AddForce(transform.TransformDirection(f), mode);
        }

        /// <summary>
        /// AddTorque is private in this stub, unlike Unity, where it is public.
        /// </summary>
        void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
            {
                torque += mode == ForceMode.Force ? t : t * mass;
            }
            else
            {
                angularVelocity += mode == ForceMode.Impulse ? t / mass : t;
            }
        }

        public void AddForceAtPosition(Vector3 f, Vector3 at, ForceMode mode = ForceMode.Force)
        {
            AddForce(f, mode);
            AddTorque(Vector3.Cross(at - worldCenterOfMass, f), mode);
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 d = worldCenterOfMass - from;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius)
            {
                return;
            }
            float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            AddForceAtPosition((dist > 0f ? d / dist : Vector3.up) * explosionForce * falloff, from, mode);
        }

        void IFixedStep.FixedStep(float dt)
        {
            if (isKinematic)
            {
                force = torque = Vector3.zero;
                return;
            }
            Vector3 v = velocity + force / mass * dt;
            if (useGravity)
            {
                v += Physics.gravity * dt;
            }
            velocity = v;
            // Torque is divided by mass and angular speed loses a fixed 5% per second, unlike
            // Unity, which uses the inertia tensor and angularDrag.
            Vector3 w = (angularVelocity + torque / mass * dt) * Mathf.Clamp01(1f - 0.05f * dt);
            angularVelocity = w.magnitude > maxAngularVelocity ? w.normalized * maxAngularVelocity : w;
            force = torque = Vector3.zero;
            transform.position += velocity * dt;
            float speed = angularVelocity.magnitude;
            if (speed > 0f)
            {
                transform.rotation = Quaternion.AngleAxis(speed * dt * 57.29578f, angularVelocity / speed) * transform.rotation;
            }
        }
    }

    public class Joint : Component
    {
    }

    public class HingeJoint : Joint
    {
    }

    public class Cloth : Component
    {
        public Vector3 externalAcceleration { get; set; }
    }
}
