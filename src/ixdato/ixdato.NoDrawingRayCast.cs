/*
 * An invisible UI Graphic that builds no mesh and ignores dirty calls, yet can still be hit by
 * raycasts.
 */
using UnityEngine.UI;
using UnityEngine;

namespace ixdato
{
	public class NoDrawingRayCast : Graphic
	{
		public override void SetMaterialDirty()
		{
		}

		public override void SetVerticesDirty()
		{
		}

		protected override void OnPopulateMesh(VertexHelper vh)
		{
		}
	}
}
