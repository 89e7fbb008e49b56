using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace UIPlugs.ScrollCircleMaker
{
	// The circular scroller's layout: the shown items (sprits) stand in a row along an arc, the scroll position
	// picks the one at the centre, and ToIndex scrolls an item there.
	public class ScrollView : MonoBehaviour
	{
		public static ScrollView scrollView;

		public Level level = new Level();

		public Func<Transform, Transform> center;

		public float scrollOffset;

		public float itemSpace = 200f;

		public float arcAngle = 10f;

		public Transform head;

		public Transform tail;

		public RectTransform content;

		public List<BaseItem> sprits = new List<BaseItem>();

		protected ScrollRect scrollRect;

		public void ToIndex(RealIndex index)
		{
			scrollRect.horizontalNormalizedPosition = sprits.Count > 1 ? Mathf.Clamp01(index.value / (float)(sprits.Count - 1)) : 0f;
		}

		// A short hop of the focused item: up and back over the given time.
		public void JumpAnim(float time, GameObject go)
		{
			Transform t = go.transform;
			t.DOLocalMoveY(t.localPosition.y + 20f, time).OnComplete(() => t.DOLocalMoveY(t.localPosition.y - 20f, time));
		}

		protected virtual void LateUpdate()
		{
			float first = scrollRect.horizontalNormalizedPosition * Mathf.Max(0, sprits.Count - 1);
			foreach (BaseItem item in sprits)
			{
				item.transform.localPosition = new Vector3((item.index - first) * itemSpace + scrollOffset, 0, 0);
			}
		}

		// The services the makers look up: each is the type's own static Instance.
		public static class ServiceLocator
		{
			public static T GetService<T>()
			{
				PropertyInfo instance = typeof(T).GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
				return instance != null ? (T)instance.GetValue(null) : default(T);
			}
		}
	}

	// The index of a datum in the whole list, as against its seat among the shown items.
	public struct RealIndex
	{
		public int value;

		public RealIndex(int value)
		{
			this.value = value;
		}
	}

	// How the items scale: full size at the centre, smaller with their distance from it.
	[Serializable]
	public class Level
	{
		[Serializable]
		public class ImageScale
		{
			public float zoomInScale = 1f;

			public float zoomOutScale = 1f;
		}

		public ImageScale LevelImage = new ImageScale();

		public static float UpdateScale(Transform item)
		{
			ScrollView view = ScrollView.scrollView;
			return Mathf.Clamp(1f - Mathf.Abs(item.localPosition.x - view.scrollOffset) / (2f * view.itemSpace), 0.5f, 1f);
		}
	}
}
