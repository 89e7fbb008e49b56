/*
 * Forwards EventSystem click, press and release on this object to C# events. Each event passes the
 * object itself rather than the pointer data.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ixdato
{
	public class UIEventListener : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
	{
		public delegate void UIEventProxy(GameObject gb);

		public event UIEventListener.UIEventProxy OnClick;

		public event UIEventListener.UIEventProxy OnPressDown;

		public event UIEventListener.UIEventProxy OnPressUp;

		public void OnPointerClick(PointerEventData eventData)
		{
			if (this.OnClick != null)
			{
				this.OnClick(base.gameObject);
			}
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			if (this.OnPressDown != null)
			{
				this.OnPressDown(base.gameObject);
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (this.OnPressUp != null)
			{
				this.OnPressUp(base.gameObject);
			}
		}

		public static UIEventListener Get(GameObject go)
		{
			// Reuses an existing listener, so repeated calls share one component and their
			// subscriptions add up instead of spreading across duplicates.
			UIEventListener uieventListener = go.GetComponent<UIEventListener>();
			if (uieventListener == null)
			{
				uieventListener = go.AddComponent<UIEventListener>();
			}
			return uieventListener;
		}
	}
}
