/*
 * Declares a maker for integer items, marked with MakerHandleAttribute, whose start hook takes no
 * action.
 */
using UnityEngine;
using Boo.Lang;
using UIPlugs.ScrollCircleMaker;

namespace UIPlugs.ScrollCircleMaker
{
    [MakerHandleAttribute]
    public class LoadrunnerMaker : BaseDirectMaker<int>
    {
		public override void OnStart(Transform transform)
		{
		}
	}
}
