/*
 * Turns Unity's EventTrigger callbacks into delegate fields that other code can assign, and each
 * one passes the owning GameObject along with the event data. Get adds the component only when the
 * GameObject lacks one, so repeated calls share a single listener.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EventListener : EventTrigger
{

    public delegate void ClickDelegate(GameObject go, PointerEventData data);
    public delegate void BaseEventDelegate(GameObject go, BaseEventData data);

    /// <summary>
    /// These are multicast delegate fields, so assigning with = replaces earlier handlers, while +=
    /// adds another one.
    /// </summary>
    public ClickDelegate onClick;
    public ClickDelegate onUp;
    public ClickDelegate onDown;

    public ClickDelegate onEnter;
    public ClickDelegate onExit;

    public BaseEventDelegate onSelect;

    public BaseEventDelegate onUpdateSelect;

    /// <summary>
    /// The drag delegates are typed with BaseEventData even though the overrides receive
    /// PointerEventData, so a handler must cast to read pointer fields such as position.
    /// </summary>
    public BaseEventDelegate onDrag;
    public BaseEventDelegate onDragBegin;
    public BaseEventDelegate onDragEnd;

    public static new EventListener Get(GameObject go) { return go.GetComponent<EventListener>() ?? go.AddComponent<EventListener>(); }

    /// <summary>
    /// The null-conditional call makes an event with no handler assigned do nothing.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData) { onClick?.Invoke(gameObject, eventData); }

    public override void OnPointerUp(PointerEventData eventData) { onUp?.Invoke(gameObject, eventData); }

    public override void OnPointerDown(PointerEventData eventData) { onDown?.Invoke(gameObject, eventData); }

    public override void OnPointerEnter(PointerEventData eventData) { onEnter?.Invoke(gameObject, eventData); }

    public override void OnPointerExit(PointerEventData eventData) { onExit?.Invoke(gameObject, eventData); }

    public override void OnSelect(BaseEventData eventData) { onSelect?.Invoke(gameObject, eventData); }

    public override void OnUpdateSelected(BaseEventData eventData) { onUpdateSelect?.Invoke(gameObject, eventData); }

    public override void OnDrag(PointerEventData eventData) { onDrag?.Invoke(gameObject, eventData); }

    public override void OnBeginDrag(PointerEventData eventData) { onDragBegin?.Invoke(gameObject, eventData); }

    public override void OnEndDrag(PointerEventData eventData) { onDragEnd?.Invoke(gameObject, eventData); }
}
