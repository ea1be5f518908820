/*
 * Forwards begin-drag, drag, end-drag and click events on a GameObject to delegate fields. The
 * drag delegates also receive the PointerEventData, so handlers can read the pointer position or
 * delta.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 带拖拽的 UI 事件监听：Get 取得（没有则添加）物体上的监听。
/// </summary>
public class UGUIEventListenerContainDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler,
    IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);

    public delegate void DragDelegate(GameObject go, PointerEventData eventData);

    public DragDelegate onDragStart;
    public DragDelegate onDrag;
    public DragDelegate onDragEnd;
    public VoidDelegate onClick;

    /// <summary>
    /// Like UGUIEventListener.Get, this returns the component already on the object if there is
    /// one, so repeated calls share one set of delegates.
    /// </summary>
    public static UGUIEventListenerContainDrag Get(GameObject go)
    {
        UGUIEventListenerContainDrag listener = go.GetComponent<UGUIEventListenerContainDrag>();
        if (!listener)
        {
            listener = go.AddComponent<UGUIEventListenerContainDrag>();
        }
        return listener;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onDragStart != null)
        {
            onDragStart(gameObject, eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onDragEnd != null)
        {
            onDragEnd(gameObject, eventData);
        }
    }

    /// <summary>
    /// Unlike UGUIEventListener, the click is forwarded without checking a Selectable's
    /// interactable flag.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
