/*
 * Holds the three control points of a quadratic Bezier curve and evaluates points on it.
 */
using UnityEngine;

namespace VELVEREN.Util
{
	public class Bezier
	{
		private Vector3 p0;
		private Vector3 p1;
		private Vector3 p2;

		public Bezier()
		{
		}

		public Vector3 P0 { get { return p0; } set { p0 = value; } }
		public Vector3 P1 { get { return p1; } set { p1 = value; } }
		public Vector3 P2 { get { return p2; } set { p2 = value; } }

		// The point at t on the straight line from p0 to p1.
		public Vector3 CoefficientLinear(float t)
		{
			return Vector3.Lerp(p0, p1, t);
		}

		public Bezier(Vector3 p0, Vector3 p1, Vector3 p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}

		public Vector3 GetPointAtTime( float t )
		{
			float u = 1f - t;
			// This is the Bernstein form of the curve: t = 0.5 gives 0.25 p0 + 0.5 p1 + 0.25 p2.
			// Values of t outside 0..1 are not clamped.
			return u * u * p0 + 2f * u * t * p1 + t * t * p2;
		}
	}
}
