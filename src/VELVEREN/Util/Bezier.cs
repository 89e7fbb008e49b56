using UnityEngine;

namespace VELVEREN.Util
{
	public class Bezier
	{
		private Vector3 p0;
		private Vector3 p1;
		/// <summary>
		/// Three control points, p0 to p2, define a quadratic curve.
		/// </summary>
		private Vector3 p2;

		public Bezier(Vector3 p0, Vector3 p1, Vector3 p2)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
		}

		public Vector3 GetPointAtTime( float t )
		{
			float u = 1f - t;
			return u * u * p0 + 2f * u * t * p1 + t * t * p2;
		}
	}
}
