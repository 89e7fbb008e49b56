using UnityEngine;

namespace UIPlugs.ScrollCircleMaker
{
	// One shown slot of the circular scroller, whatever its data: ScrollView lays these out by index.
	public abstract class BaseItem : MonoBehaviour
	{
		public int index;

		public RectTransform rectTransfrom
		{
			get { return transform as RectTransform; }
		}

		// Tilts the item along the arc: a negative angle takes it from the item's offset from the centre.
		public void SetItemAngle(float angle)
		{
			if (angle < 0)
			{
				angle = (transform.localPosition.x - ScrollView.scrollView.scrollOffset) / ScrollView.scrollView.itemSpace * -ScrollView.scrollView.arcAngle;
			}
			transform.localEulerAngles = new Vector3(0, 0, angle);
		}
	}

	// An item showing one datum of type T; the maker creates it from the prefab and hands it its data.
	public abstract class BaseItem<T> : BaseItem
	{
		public T data;

		public abstract void InitComponents();

		public abstract void InitEvents();

		public abstract void OnDestroy();

		public virtual void UpdateView(T data, int globalSeat)
		{
			this.data = data;
			index = globalSeat;
		}

		public virtual void OnUpdate()
		{
		}
	}
}
