/*
 * Declares a maker for string items, marked with MakerHandleAttribute, that holds one sprite atlas
 * shared through a static field.
 */
using Boo.Lang;
using UnityEngine;
using UnityEngine.U2D;

namespace UIPlugs.ScrollCircleMaker
{
    [MakerHandleAttribute]
    public class CircleAndUpdateMaker : BaseDirectMaker<string>
    {
        public static SpriteAtlas DiaItems;
        public override void OnStart(Transform transform)
		{
		}
	}
}
