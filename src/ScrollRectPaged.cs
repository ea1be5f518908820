/*
 * Turns an overscroll drag past one end of a scroll view into a "load next page" request. While a
 * drag is active, each scroll change compares the overscroll distance with the threshold, arms a
 * flag and shows or hides a hint through the drag callback. On release, an armed drag hides the
 * hint and fires the page callback, and further requests stay blocked until PageLoadComplete is
 * called.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectPaged : ScrollRect
{
    [SerializeField]
    private float refreshThreshold = -100;

    /// <summary>
    /// Set while the current drag has passed the threshold; OnEndDrag reads it to decide whether to
    /// request a page.
    /// </summary>
    private bool isRef = false;
    private bool isDrag = false;
    /// <summary>
    /// Stays true from a page request until PageLoadComplete, so hint updates and new requests are
    /// suppressed meanwhile.
    /// </summary>
    private bool isInRefreshing = false;
    private Action SendMessageGetList;
    private Action<bool> ScrollOnDragAction;

    protected override void Awake()
    {
        base.Awake();
        this.onValueChanged.AddListener(ScrollValueChanged);
    }

    protected override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// 设置下拉回调
    /// </summary>
    /// <param name="nextPageAction"> 下拉事件回调 </param>
    /// <param name="onDragAction"> 下拉提示 </param>
    public void SetActions(Action nextPageAction, Action<bool> onDragAction)
    {
        SendMessageGetList = nextPageAction;
        ScrollOnDragAction = onDragAction;
    }

    private void ScrollValueChanged(Vector2 vector)
    {
        // The pixel height comes from the first child carrying a ContentSizeFitter, which is taken
        // to be the content.
        var contentSizeFitter = GetComponentInChildren<ContentSizeFitter>();
        var contentRect = contentSizeFitter.GetComponent<RectTransform>();
        if (isDrag == false)
        {
            return;
        }
        if (isInRefreshing == true)
        {
            return;
        }
        // A positive threshold checks overscroll past the top: height 1000, threshold 50, y 1.06
        // gives 60 > 50, so it is armed.
        if (refreshThreshold > 0)
        {
            if (contentRect.rect.height * (vector.y - 1) > refreshThreshold)
            {
                isRef = true;
                SetState(true);
            }
            else
            {
                isRef = false;
                SetState(false);
            }
        }
        else
        {
            // The default -100 checks past the bottom: height 1000, y -0.12 gives -120 < -100, so
            // it is armed.
            if (contentRect.rect.height * (vector.y) < refreshThreshold)
            {
                isRef = true;
                SetState(true);
            }
            else
            {
                isRef = false;
                SetState(false);
            }
        }
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        isDrag = true;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        // The hint is hidden on every release, whether or not a page is requested.
        SetState(false);
        if (isRef == true && isInRefreshing == false)
        {
            SendMessageGetNextPage();
        }
        isDrag = false;

    }

    private void SendMessageGetNextPage()
    {
        isInRefreshing = true;
        SendMessageGetList?.Invoke();
    }

    /// <summary>
    /// 通知外部改变下拉提示状态
    /// </summary>
    /// <param name="isShow"> 提示是否显示 </param>
    private void SetState(bool isShow)
    {
        ScrollOnDragAction?.Invoke(isShow);
    }

    /// <summary>
    /// 通知滚动列表刷新结束，可以加载下一页
    /// </summary>
    public void PageLoadComplete()
    {
        isInRefreshing = false;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SendMessageGetList = null;
        ScrollOnDragAction = null;
    }

}
