/*
 * Represents one cell of the puzzle board: it keeps the digit the cell should hold, the digit now
 * shown, its grid position and its group, and draws the cell's borders and selection frame. Given
 * cells are filled by Init and revealed by PlayItemAnim. Player cells are selected by a tap,
 * filled by ItemNode, and emptied either by tapping the mark in WrongImg or by dragging their
 * digit away. Each change is reported to the owning Game7Node through its counters inputCount and
 * RightCount, its CurrentItem and LastItem selection, and calls to CheckClash and
 * RefreshGameResult. Most methods first hand the call to InvokeHotFix when CheckHotFixMethod
 * reports a replacement, and then do nothing else.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Game7Item : HotFixBaseInheritMono
{
    public ItemLevel itemLvel;
    /// <summary>
    /// Digit the solution expects in this cell; comparing it with the placed digit decides whether
    /// RightCount changes.
    /// </summary>
    public int answerNum;
    /// <summary>
    /// Digit now shown, 0 for empty; a value n picks Sprites[n - 1], so Sprites needs an entry for
    /// every digit that can be placed.
    /// </summary>
    public int inputNum;
    /// <summary>
    /// Zero-based board coordinates; RefreshOrderLine expects the cell's sibling index under
    /// itemParent to be row * palaceNum + column.
    /// </summary>
    public int row;
    public int column;
    /// <summary>
    /// Index of the region the cell belongs to; it picks the fill colour from Colors and decides
    /// which sides get a border line.
    /// </summary>
    public int groupIndex;
    public List<Color> Colors;
    public List<Sprite> Sprites;

    public CommonAnimation headCa;
    public CommonAnimationNew HeadAngleAnimCa;

    /// <summary>
    /// True for given cells: they ignore taps and drags, cannot be highlighted and never show the
    /// clash mark.
    /// </summary>
    public bool isInnate = true;
    public Image image, HeadImg, FixedImg;
    public Game7Node page;
    /// <summary>
    /// Frame sprites for FixedImg: SeleteImg marks the selected or hovered cell, SeleteAdd the
    /// plain state.
    /// </summary>
    public Sprite SeleteAdd, SeleteImg;

    /// <summary>
    /// WrongImg is both the clash mark and a delete button, because Start wires its click to
    /// DestroyThisImg.
    /// </summary>
    public Image lineUpImg, lineLeftImg, lineDownImg, lineRightImg, DragImg, WrongImg;
    /// <summary>
    /// Corner pieces, shown only on the four board corners by RefreshBorder.
    /// </summary>
    public Image UpLeft, UpRight, DownLeft, DownRight;

    private RectTransform CanvaRect;
    private Vector2 pos;
    /// <summary>
    /// Set once this cell has added to page.RightCount, so a correct digit is counted once until it
    /// is removed.
    /// </summary>
    private bool IsRight;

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
        UGUIEventListener.Get(gameObject).onClick = ItemClick;
        UGUIEventListener.Get(WrongImg.gameObject).onClick = DestroyThisImg;
        UGUIEventListener.Get(HeadImg.gameObject).onClick = HeadClick;
        // OnDrag maps the pointer into this canvas's local space.
        CanvaRect = page.gamePnl.canvas.GetComponent<RectTransform>();
    }

    /// <summary>
    /// A tap on the shown digit of a player cell reveals the delete mark and then selects the cell
    /// in the same way as ItemClick.
    /// </summary>
    private void HeadClick(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        if (!isInnate)
        {
            WrongImg.gameObject.SetActive(true);
            // With an earlier selection, the old CurrentItem loses its frame and the selection
            // moves here; tapping A then B leaves LastItem = A, CurrentItem = B, with only B
            // framed.
            if (page.LastItem != null)
            {
                page.CurrentItem.FixedImg.sprite = SeleteAdd;
                page.LastItem = page.CurrentItem;
                page.CurrentItem = this;
                page.CurrentItem.FixedImg.sprite = SeleteImg;
            }
            else
            {
                // On the first selection both references point to this cell.
                FixedImg.sprite = SeleteImg;
                page.CurrentItem = this;
                page.LastItem = this;
            }
        }
    }

    /// <summary>
    /// Same selection handover as HeadClick, without showing the delete mark.
    /// </summary>
    private void ItemClick(GameObject go)
    {
        if (!isInnate)
        {
            if (page.LastItem != null)
            {
                page.CurrentItem.FixedImg.sprite = SeleteAdd;
                page.LastItem = page.CurrentItem;
                page.CurrentItem = this;
                page.CurrentItem.FixedImg.sprite = SeleteImg;
            }
            else
            {
                FixedImg.sprite = SeleteImg;
                page.CurrentItem = this;
                page.LastItem = this;
            }
        }
    }

    private void DestroyThisImg(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        // Ignored while more than one finger is down.
        if (InputUtils.GetTouchCount()==1)
        {
            // As when a digit is dragged out, a correct digit takes back its count.
            if (inputNum==answerNum)
            {
                page.RightCount--;
                IsRight = false;
            }
            AudioManager.Instance.PlayTempSound("GameDelete");
            WrongImg.gameObject.SetActive(false);
            // Clearing lowers page.inputCount; CheckClash then recomputes the marks of every cell,
            // since removing this digit can end a clash in other cells.
            InputNumWithRefresh(0);
            page.CheckClash();
        }
    }

    /// <summary>
    /// Starts dragging the digit out of a player cell: a copy in DragImg follows the pointer while
    /// the cell's own digit and mark are hidden.
    /// </summary>
    void OnDragStart(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go, eventData);
            return;
        }
        // An empty cell has a null HeadImg sprite and inputNum 0, so returning here keeps
        // Sprites[inputNum - 1] in range.
        if (HeadImg.sprite==null) return;
        if (!isInnate)
        {
            DragImg.gameObject.SetActive(true);
            DragImg.sprite = Sprites[inputNum - 1];
            HeadImg.gameObject.SetActive(false);
            WrongImg.gameObject.SetActive(false);
        }
    }

    void OnDrag(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go, eventData);
            return;
        }
        if (HeadImg.sprite == null) return;
        if (!isInnate)
        {
            // Uses Input.mousePosition rather than the event's position and maps it into canvas
            // space through the canvas camera.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvaRect,
                Input.mousePosition, page.gamePnl.canvas.worldCamera, out pos);
            DragImg.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Releasing the drag always empties a player cell, wherever the pointer ends; the digit is not
    /// moved to another cell.
    /// </summary>
    void OnEndDrag(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go, eventData);
            return;
        }
        if (HeadImg.sprite == null) return;
        if (!isInnate)
        {
            if (inputNum==answerNum)
            {
                page.RightCount--;
                IsRight = false;
            }

            DragImg.gameObject.SetActive(false);
            WrongImg.gameObject.SetActive(false);
            AudioManager.Instance.PlayTempSound("GameDelete");
            InputNumWithRefresh(0);
            page.CheckClash();
        }
    }

    /// <summary>
    /// Prepares a hidden cell as a given cell of a new board: the borders take borderColor, the
    /// fill takes Colors[groupIndex], and num is stored as both answer and shown digit. The cell
    /// becomes editable only by a later ChangeItemStatu(false).
    /// </summary>
    public void Init(int num,int row,int column,int groupIndex,Color borderColor)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(num, row, column, groupIndex, borderColor);
            return;
        }
        lineRightImg.color = borderColor;
        lineUpImg.color = borderColor;
        lineDownImg.color = borderColor;
        lineLeftImg.color = borderColor;
        answerNum = num;
        this.row = row;
        this.column = column;
        this.groupIndex = groupIndex;
        // Reset before the refresh so inputCount is incremented once for this cell, and the cell
        // counts once more when it is answered on this board.
        inputNum = 0;
        IsRight = false;
        isInnate = true;
        itemLvel = ItemLevel.ItemTwo;
        // Drops a selection left from the last board.
        FixedImg.sprite = SeleteAdd;
        image.color = Colors[groupIndex];
        // With isInnate set, this refresh keeps HeadImg hidden at zero scale.
        InputNumWithRefresh(num);
    }

    public void NumFadeOut()
    {
    }

    /// <summary>
    /// Shows and tints the corner piece of a cell on one of the board's four corners, using
    /// gamePnl.palaceNum as the side length; with palaceNum 9, cell (0, 8) gets UpRight and cell
    /// (8, 0) gets DownLeft.
    /// </summary>
    void RefreshBorder(Color color)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(color);
            return;
        }
        #region 方格边界颜色处理
        if (row==0&&column== page.gamePnl.palaceNum-1)
        {
            UpRight.gameObject.SetActive(true);
            UpRight.color = color;
        }
        if (row==0&&column==0)
        {
            UpLeft.gameObject.SetActive(true);
            UpLeft.color = color;
        }
        if (row== page.gamePnl.palaceNum-1&&column==0)
        {
            DownLeft.gameObject.SetActive(true);
            DownLeft.color = color;
        }
        if (row == page.gamePnl.palaceNum - 1 && column == page.gamePnl.palaceNum - 1)
        {
            DownRight.gameObject.SetActive(true);
            DownRight.color = color;
        }
        #endregion
    }

    /// <summary>
    /// Turns each side's line on at the board edge or where the neighbour on that side lies in
    /// another group, which outlines the regions. Neighbours are found by sibling index, so cells
    /// must be laid out row by row: with palaceNum 6, cell (2, 3) looks at index 9 above, 21 below,
    /// 14 left and 16 right.
    /// </summary>
    public void RefreshOrderLine()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        int palaceNum = page.game7DataModel.currentConfig.palaceNum;
        Game7Item upItem;
        if (row == 0)
            lineUpImg.gameObject.SetActive(true);
        else
        {
            upItem = page.gamePnl.itemParent.GetChild((row - 1)*palaceNum+column).GetComponent<Game7Item>();
            lineUpImg.gameObject.SetActive(upItem.groupIndex != groupIndex);
        }

        Game7Item downItem;
        if (row == palaceNum -1)
            lineDownImg.gameObject.SetActive(true);
        else
        {
            downItem = page.gamePnl.itemParent.GetChild((row + 1) * palaceNum + column).GetComponent<Game7Item>();
            lineDownImg.gameObject.SetActive(downItem.groupIndex != groupIndex);
        }

        Game7Item leftItem;
        if (column == 0)
            lineLeftImg.gameObject.SetActive(true);
        else
        {
            leftItem = page.gamePnl.itemParent.GetChild( row * palaceNum + column - 1).GetComponent<Game7Item>();
            lineLeftImg.gameObject.SetActive(leftItem.groupIndex != groupIndex);
        }

        Game7Item rightItem;
        if (column == palaceNum -1)
            lineRightImg.gameObject.SetActive(true);
        else
        {
            rightItem = page.gamePnl.itemParent.GetChild(row * palaceNum + column + 1).GetComponent<Game7Item>();
            lineRightImg.gameObject.SetActive(rightItem.groupIndex != groupIndex);
        }
    }

    /// <summary>
    /// Shows the selection frame when isShow is true and restores the plain frame otherwise; given
    /// cells keep theirs.
    /// </summary>
    public void SetFixImg(bool isShow = true)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(isShow);
            return;
        }
        if (!isInnate)
        {
            if (isShow)
                FixedImg.sprite = SeleteImg;
            else
                FixedImg.sprite = SeleteAdd;
        }
    }

    /// <summary>
    /// Puts the cell into a hidden state for reuse: position and group reset to 0 and the cell
    /// marked as given; Init fills it again.
    /// </summary>
    public void Clear()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        answerNum = 0;
        row = 0;
        column = 0;
        groupIndex = 0;
        isInnate = true;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Single write path for the digit: a positive input shows it and may end the round, while 0
    /// empties the cell.
    /// </summary>
    public void InputNumWithRefresh(int input = 0)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(input);
            return;
        }

        if (input > 0)
        {
            // Only a cell going from empty to filled adds to inputCount, so overwriting 3 with 5
            // leaves the count unchanged.
            if (inputNum == 0)
            {
                page.inputCount++;
            }

            HeadImg.sprite = Sprites[input - 1];
            inputNum = input;

            // Gives each cell a random delay between 0 and 0.8 for headCa's scale animation.
            headCa.scaleTime = Random.Range(0f, 0.8f);
            // Given digits stay hidden at zero scale until PlayItemAnim; player digits show at
            // once.
            if (isInnate)
            {
                HeadImg.transform.localScale = Vector3.zero;
                HeadImg.gameObject.SetActive(false);
            }
            else
            {
                HeadImg.transform.localScale = Vector3.one;
                HeadImg.gameObject.SetActive(true);
            }

            // The win check runs only while the round is running, so the digits placed by Init do
            // not trigger it. It runs last, because a win builds the next board on these cells at
            // once.
            if (page.gamePnl.isStart) 
                page.RefreshGameResult();
        }
        else
        {
            // Emptying also resets the frame to SeleteAdd and always lowers inputCount by one.
            HeadImg.sprite = null;
            FixedImg.sprite =  SeleteAdd;
            HeadImg.gameObject.SetActive(false);
            inputNum = 0;
            page.inputCount--;
        }
    }

    /// <summary>
    /// Reveals a given cell's digit by enabling HeadImg and playing headCa; player cells are left
    /// as they are.
    /// </summary>
    public void PlayItemAnim()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (isInnate)
        {
            HeadImg.gameObject.SetActive(true);
            headCa.Play();
        }
    }

    /// <summary>
    /// Switches the cell between given and editable; Init sets it back to given.
    /// </summary>
    public void ChangeItemStatu(bool isInnate = true)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(isInnate);
            return;
        }

        this.isInnate = isInnate;
    }

    /// <summary>
    /// Called just before a correct digit is written; placing the right digit twice adds 1 only
    /// once, until clearing the cell resets IsRight.
    /// </summary>
    public void ChangRightCount()
    {
        if (!IsRight)
        {
            page.RightCount++;
            IsRight = true;
        }
    }

    /// <summary>
    /// Shows or hides the clash mark; only player cells show it, and showing it also calls
    /// HeadAngleAnimCa.PlayAngle(0).
    /// </summary>
    public void ChangeClashStatu(bool isOpen)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(isOpen);
            return;
        }

        if (isOpen && !isInnate)
        {
            WrongImg.gameObject.SetActive(true);
            HeadAngleAnimCa.PlayAngle(0);
        }
        else
            WrongImg.gameObject.SetActive(false);
    }
}
