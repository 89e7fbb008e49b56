/*
 * Declares a maker for SkillInfo items, marked with MakerHandleAttribute, that holds one skill
 * sprite atlas shared through a static field.
 */
using Boo.Lang;
using UnityEngine;
using UnityEngine.U2D;

namespace UIPlugs.ScrollCircleMaker
{
    [MakerHandleAttribute]
    public class ClickMaker : BaseDirectMaker<SkillInfo>
    {
        public static SpriteAtlas SkillItems;

        public override void OnStart(Transform transform)
		{
		}
	}
    
}
