using UnityEngine;
using UnityEngine.EventSystems;
namespace VELVEREN.Util {
	public class Polygon2D {
		public Vector2[] Vects => _verticles;
		protected readonly Vector2[] _verticles;

		public Polygon2D(Vector2[] verticles) {
			_verticles = verticles;
		}

		/// <summary>
		/// Even-odd rule: each edge crossing to the left of the point flips the result, so an odd
		/// count means inside. Null or empty arrays give false.
		/// </summary>
		public bool PointInPolygon(Vector2 point) {
			if (Equals(null, _verticles) == true || _verticles.Length <= 0)
				return false;
			int i;
			var j = _verticles.Length - 1;
			var oddNodes = false;
			for (i = 0; i < _verticles.Length; i++) {
				// The half-open y test counts a vertex on the ray once and keeps the divisor below
				// nonzero.
				if (_verticles[i].y < point.y && _verticles[j].y >= point.y
					|| _verticles[j].y < point.y && _verticles[i].y >= point.y) {
					if (_verticles[i].x + (point.y - _verticles[i].y) / (_verticles[j].y - _verticles[i].y) *
						(_verticles[j].x - _verticles[i].x) < point.x) {
						oddNodes = !oddNodes;
					}
				}
				j = i;
			}
			return oddNodes;
		}
	}
	public partial class Inverse_Polygon2D : Polygon2D {
		// The polygon with a hole: everything inside the outer square and outside the given vertices.
		public Inverse_Polygon2D(Vector2[] verticles) : base(verticles) {
		}

		public static Inverse_Polygon2D create(Vector2[] vertices) {
			// Layout: square corners, the first corner again, the vertices, the first vertex
			// again, then that corner again. For example, 3 vertices give 10 entries.
			var ary = new Vector2[vertices.Length + 7];
			ary[0] = new Vector2(100000, 100000);
			ary[1] = new Vector2(-100000, 100000);
			ary[2] = new Vector2(-100000, -100000);
			ary[3] = new Vector2(100000, -100000);
			ary[4] = ary[0];
			for (var i = 0; i < vertices.Length; ++i)
				ary[i + 5] = vertices[i];
			ary[ary.Length - 2] = ary[5];
			ary[ary.Length - 1] = ary[4];
			return new Inverse_Polygon2D(ary);
		}
	}
}
