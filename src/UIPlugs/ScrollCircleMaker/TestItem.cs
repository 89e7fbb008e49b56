/*
 * An integer list item that places itself at sibling position globalSeat and shows its number in a
 * child Text.
 */
using UnityEngine.UI;

namespace UIPlugs.ScrollCircleMaker
{
	public class TestItem : BaseItem<int>
	{
		private Text text;

		public override  void InitComponents()
		{
			// Requires a direct child named Text.
			text = transform.Find("Text").GetComponent<Text>();

		}

		public override void InitEvents()
		{

		}

		public override void OnDestroy()
		{

		}

		public override void UpdateView(int data, int globalSeat)
		{
			transform.SetSiblingIndex(globalSeat);
			
			text.text = data.ToString();
		}
	}
}
