// Stand-in for UnityEngine's Ray, Plane and GeometryUtility (engine not available): rays, planes and camera frustum tests.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 dir;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            dir = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction
        {
            get { return dir; }
            set { dir = value.normalized; }
        }

        public Vector3 GetPoint(float distance) { return origin + dir * distance; }
    }

    // The points p with Dot(normal, p) + distance == 0; normal has length 1.
    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Plane(Vector3 inNormal, float d)
        {
            normal = inNormal.normalized;
            distance = d;
        }

        /// <summary>
        /// Both are read-only in this stub, unlike Unity, where a Plane's normal and distance can
        /// be set.
        /// </summary>
        public Vector3 normal { get; }
        public float distance { get; }

        public float GetDistanceToPoint(Vector3 point) { return Vector3.Dot(normal, point) + distance; }

        // enter: distance along the ray to the plane (negative when behind; 0 when parallel).
        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, normal);
            float ndot = -Vector3.Dot(ray.origin, normal) - distance;
            if (MathF.Abs(vdot) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = ndot / vdot;
            return enter > 0f;
        }
    }

    public static class GeometryUtility
    {
        // Left, right, bottom, top, near, far planes of a perspective camera, normals pointing inward.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Vector3 pos = t.position;
            Quaternion rot = t.rotation;
            Vector3 fwd = rot * Vector3.forward;
            Vector3 right = rot * Vector3.right;
            Vector3 up = rot * Vector3.up;
            // Only the field of view and aspect are used, so an orthographic camera still gets
            // perspective planes, unlike Unity, which builds the planes from the camera's
            // projection matrix.
            float v = camera.fieldOfView * 0.5f * Mathf.Deg2Rad;
            float h = MathF.Atan(MathF.Tan(v) * camera.aspect);
            return new Plane[]
            {
                new Plane(right * MathF.Cos(h) + fwd * MathF.Sin(h), pos),
                new Plane(-right * MathF.Cos(h) + fwd * MathF.Sin(h), pos),
                new Plane(up * MathF.Cos(v) + fwd * MathF.Sin(v), pos),
                new Plane(-up * MathF.Cos(v) + fwd * MathF.Sin(v), pos),
                new Plane(fwd, pos + fwd * camera.nearClipPlane),
                new Plane(-fwd, pos + fwd * camera.farClipPlane)
            };
        }

        // False when the box lies wholly behind one plane.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 c = bounds.center;
            Vector3 e = bounds.extents;
            foreach (Plane p in planes)
            {
                Vector3 n = p.normal;
                float reach = e.x * MathF.Abs(n.x) + e.y * MathF.Abs(n.y) + e.z * MathF.Abs(n.z);
                if (p.GetDistanceToPoint(c) + reach < 0f)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
