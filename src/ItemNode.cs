/*
 * Drives one digit button on the side panel, whose digit is IsNumber. A click writes the digit
 * into the cell selected in page.node and clears the selection. A drag makes a copy of the button
 * once, reuses it on later drags, moves it with the pointer and highlights the cell under it;
 * releasing over an editable cell writes the digit there. Either way a correct digit is counted
 * with ChangRightCount before InputNumWithRefresh, and CheckClash then updates the marks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 图片拖拽类
/// </summary>
public class ItemNode : HotFixBaseInheritMono
{
    /// <summary>
    /// When false, drags are ignored.
    /// </summary>
    [HideInInspector]
    public bool IsCanMove = true;

    public Game7GamePnl page;

    public Transform Parent;

    /// <summary>
    /// The copy made on the first drag; IsClone is true only on the copy.
    /// </summary>
    [HideInInspector]
    public ItemNode CloneObj;
    public bool IsClone;
    public int IsNumber;

    private Vector3 m_offset;
    private RectTransform m_rt;
    /// <summary>
    /// Cell last found under the pointer during a drag, and the drop target on release.
    /// </summary>
    private Game7Item DownItem;
    private RectTransform CanvasRect;
    /// <summary>
    /// Every cell hovered during a drag, used to take the highlight off cells the pointer has left;
    /// a cell can be listed many times.
    /// </summary>
    private List<Game7Item> DragItems;
    private Vector2 pos;

    void Start()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        
        UGUIEventListenerContainDrag.Get(gameObject).onDragStart = OnDragStart;
        UGUIEventListenerContainDrag.Get(gameObject).onDrag = OnDrag;
        UGUIEventListenerContainDrag.Get(gameObject).onDragEnd = OnEndDrag;
        UGUIEventListenerContainDrag.Get(gameObject).onClick = ItemNumClick;
        CanvasRect = page.canvas.GetComponent<RectTransform>();
        DragItems = new List<Game7Item>();
    }

    /// <summary>
    /// Does nothing when no cell is selected; afterwards the frame is reset and both selection
    /// references cleared, so the next click needs a new selection.
    /// </summary>
    private void ItemNumClick(GameObject go)
    {
        if (page.node.CurrentItem != null)
        {
            AudioManager.Instance.PlayTempSound("GameAddGrid");
            if (page.node.CurrentItem.answerNum == IsNumber)
            {
                page.node.CurrentItem.ChangRightCount();
            }
            page.node.CurrentItem.InputNumWithRefresh(IsNumber);
            page.node.CheckClash();
            page.node.CurrentItem.SetFixImg(false);
            page.node.CurrentItem = null;
            page.node.LastItem = null;
        }
    }

    void OnDragStart(GameObject go, PointerEventData eventData)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go, eventData);
            return;
        }
        if (!IsCanMove) return;
        AudioManager.Instance.PlayTempSound("GameClick");

        // Later drags reactivate and reuse the copy instead of creating another.
        if (CloneObj != null)
        {
            UsingThis(eventData);
            return;
        }
        CreateCloneObj();
    }

    void CreateCloneObj()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        CloneObj = Instantiate(this, transform);
        CloneObj.transform.SetParent(Parent);
        CloneObj.transform.position = new Vector3();
        CloneObj.transform.localScale = Vector3.one;
        // The copy's image must not catch raycasts, or eventData.pointerEnter would report the
        // copy instead of the cell beneath it.
        CloneObj.transform.GetChild(0).GetComponent<Image>().raycastTarget = false;
        CloneObj.GetComponent<RectTransform>().sizeDelta = transform.GetComponent<RectTransform>().sizeDelta;
        m_rt = CloneObj.GetComponent<RectTransform>();
        CloneObj.IsClone = true;
    }

    void UsingThis(PointerEventData eventData)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(eventData);
            return;
        }
        CloneObj.transform.SetParent(Parent);
        CloneObj.gameObject.SetActive(true);
        m_rt = CloneObj.GetComponent<RectTransform>();
    }

    void OnDrag(GameObject go, PointerEventData eventData)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go, eventData);
            return;
        }
        if (eventData.pointerDrag && IsCanMove)
        {
            if (IsClone)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasRect,
                    Input.mousePosition, page.canvas.worldCamera, out pos);
                CloneObj.transform.localPosition = pos;
            }
            else
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasRect,
                    Input.mousePosition, page.canvas.worldCamera, out pos);
                CloneObj.transform.localPosition = pos;
            }

            // A hit named FixedImg is a cell's frame; its parent carries the Game7Item, which is
            // highlighted and kept as the drop target.
            if (eventData.pointerEnter != null && eventData.pointerEnter.name.Equals("FixedImg"))
            {
                DownItem = eventData.pointerEnter.transform.parent.GetComponent<Game7Item>();
                DownItem.SetFixImg(true);
                DragItems.Add(DownItem);
            }

            for (int i = 0; i < DragItems.Count; i++)
            {
                if (!DragItems[i].Equals(DownItem))
                {
                    DragItems[i].SetFixImg(false);
                }
            }
        }
    }

    void OnEndDrag(GameObject go, PointerEventData eventData)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go, eventData);
            return;
        }
        ItemNode UsingObj;
        // On the copy UsingObj is the copy itself; on the button both references are the copy, so
        // the button stays visible.
        if (IsClone)
        {
            UsingObj = this;
        }
        else
        {
            UsingObj = CloneObj;
        }

        if (eventData.pointerEnter != null && DownItem != null)
        {
            //refresh down item
            if (!DownItem.isInnate && eventData.pointerEnter.name.Equals("FixedImg"))
            {
                AudioManager.Instance.PlayTempSound("GameAddGrid");
                if (DownItem.answerNum == IsNumber)
                {
                    DownItem.ChangRightCount();
                }
                DownItem.InputNumWithRefresh(IsNumber);
                page.node.CheckClash();
                DownItem.SetFixImg(false);
            }
        }
        // Released anywhere else, the last cell passed over loses its highlight too.
        if (DownItem != null)
            DownItem.SetFixImg(false);

        // The copy is hidden, not destroyed, so the next drag can reuse it.
        CloneObj.gameObject.SetActive(false);
        UsingObj.gameObject.SetActive(false);
    }
}
