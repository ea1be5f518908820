/*
 * Turns Unity's pointer click, down, up and enter events on a GameObject into per-object delegate
 * fields, passing each one that GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// UI 事件监听：Get 取得（没有则添加）物体上的监听，回调参数为该物体。
/// </summary>
public class UGUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler,
    IPointerEnterHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;
    public VoidDelegate onEnter;

    /// <summary>
    /// Reuses an existing listener, so repeated calls on one object share the same delegates;
    /// assigning with = replaces a previous handler, while += adds to it.
    /// </summary>
    public static UGUIEventListener Get(GameObject go)
    {
        UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
        if (!listener)
        {
            listener = go.AddComponent<UGUIEventListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // 物体上的按钮不可交互时不响应点击
        Selectable selectable = GetComponent<Selectable>();
        // With no Selectable on the object, the click always goes through; the down, up and enter
        // events never check interactable.
        if (selectable && !selectable.interactable)
        {
            return;
        }
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown(gameObject);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
        {
            onUp(gameObject);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
        {
            onEnter(gameObject);
        }
    }
}
