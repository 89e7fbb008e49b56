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

		public Vector3 GetPointAtTime( float t )
		{
			return default(Vector3);
		}
	}
}
