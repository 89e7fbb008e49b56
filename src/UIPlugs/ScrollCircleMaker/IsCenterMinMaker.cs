/*
 * Declares a maker for integer items, marked with MakerHandleAttribute; its start hook takes no
 * action.
 */
using Boo.Lang;

namespace UIPlugs.ScrollCircleMaker
{
    [MakerHandleAttribute]
    public class IsCenterMinMaker : BaseDirectMaker<int>
    {
        public override void OnStart(UnityEngine.Transform transform)
		{
		}
	}
    
}
