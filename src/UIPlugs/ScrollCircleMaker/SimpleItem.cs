/*
 * A hero list item that caches its own Image and its child Text, and on each view update only
 * moves itself to the sibling position globalSeat.
 */
using UnityEngine.UI;
using UnityEngine;

namespace UIPlugs.ScrollCircleMaker
{
	public class SimpleItem : BaseItem<HeroItem>
	{
		private Text text;
		private Image heroBG;

		public override void InitComponents(){
			heroBG = GetComponent<Image>();
			text = GetComponentInChildren<Text>();
		}

		public override void InitEvents(){
		}


		public override void OnDestroy()
		{
		}

		public override void UpdateView(HeroItem data, int globalSeat)
		{
			// Sibling order sets draw order, so later siblings render on top.
			transform.SetSiblingIndex(globalSeat);
		}

	}
}
