/*
 * Declares a maker for HeroItem data with a static hero sprite atlas and a name array held by each
 * instance.
 */
using UnityEngine;
using UnityEngine.U2D;

namespace UIPlugs.ScrollCircleMaker
{
    [MakerHandleAttribute]
    public class SimpleMaker : BaseDirectMaker<HeroItem>
    {
        public static SpriteAtlas HeroItems;
        public string[] HeroName;
		public override void OnStart(Transform transform)
		{
			
		}
	}
}
