/*
 * Drives one cell of a path-drawing grid. A touch goes down on a start cell and the finger drags
 * across orthogonal neighbours; each step links the previous cell and this one with a pair of line
 * objects. When an end cell is reached, the shared Game22Node checks the path. Every handler here
 * reads and writes the node's lastSelectItem (the tail of the path), selectItems (the path in
 * order) and isPlaying. Flip plays a two-pass card turn that reveals bombs or restores the face,
 * and SetResultStatu, SetWrongStatu and SetResult paint the outcome.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class Game22Item : HotFixBaseInheritMono
{
    /// <summary>
    /// Shared game node; its lastSelectItem and selectItems hold the path this cell joins.
    /// </summary>
    public Game22Node page;

    public GameObject main;

    public GameObject normal;

    public GameObject select;

    public GameObject target;

    public GameObject result;

    public GameObject bomb;

    public GameObject wrong;

    public GameObject resulRight;

    public GameObject End;

    public GameObject star1;

    public GameObject star2;


    //四条线 下左上右
    public GameObject line0;

    public GameObject line1;

    public GameObject line2;

    public GameObject line3;

    /// <summary>
    /// Line shown where the path enters this cell, or null when the cell has no predecessor in the
    /// path. Together with exitLine it tells Enter whether the cell is already mid-path.
    /// </summary>
    [HideInInspector]
    public GameObject enterLine;

    [HideInInspector]
    public GameObject exitLine;

    /// <summary>
    /// Grid position set by Init as (row, column), so SetLine and Enter compare rows through x and
    /// columns through y.
    /// </summary>
    public Vector2 index;

    public bool isBomb;

    public bool isTarget;

    public bool isEnd;

    public CommonAnimation shankCA;

    private CommonAnimation flipCA;

    private void Start()
    {
        flipCA = main.GetComponent<CommonAnimation>();
        UGUIEventListener.Get(gameObject).onDown = Down;
        UGUIEventListener.Get(gameObject).onEnter = Enter;
        UGUIEventListener.Get(gameObject).onUp = Up;
    }

    private void Down(GameObject go)
    {
        if (InputUtils.GetTouchCount() == 1)
        {
            // Only a start cell can begin a path, and only while no path is in progress.
            if (page.isPlaying && isTarget && !page.lastSelectItem)
            {
                AudioManager.Instance.PlayTempSound("GameClick");

                SetSelectStatu();
            }
        }
    }

    private void Enter(GameObject go)
    {
        if (InputUtils.GetTouchCount() == 1)
        {
            if (page.isPlaying && page.lastSelectItem && page.lastSelectItem != this)
            {
                if (isEnd)
                {
                    // An end cell that is already selected resets the path: Up clears the whole
                    // path, and Down then reselects only if this cell is also a start.
                    if (select.activeSelf)
                    {
                        Up(gameObject);
                        Down(gameObject);
                    }
                    else if (Mathf.Abs(page.lastSelectItem.index.x - index.x) == 1 && page.lastSelectItem.index.y == index.y ||
                        Mathf.Abs(page.lastSelectItem.index.y - index.y) == 1 && page.lastSelectItem.index.x == index.x)
                    {
                        SetLine();
                        page.CheckGameResult();
                    }
                    else
                    {
                        page.lastSelectItem = null;
                        page.RemoveAfterTarget();
                    }
                }
                else
                {
                    // Both lines present means the finger moved back onto a cell already inside
                    // the path. That cell becomes the tail again, its outgoing line is hidden and
                    // every later cell is cleared. For example, path A,B,C,D entering B leaves
                    // A,B.
                    if (enterLine && exitLine)
                    {
                        SetSelectStatu();
                        SetExitStatu(exitLine, false);
                        page.RemoveAfterTarget(this);
                    }
                    else if (!enterLine && !exitLine)
                    {
                        // A cell with no lines is unused. SetLine only links it when it is an
                        // orthogonal neighbour of the tail, so a jump does nothing.
                        SetLine();
                    }
                }
            }
        }
    }

    internal void SetResult(bool isSuccess)
    {
        // Only a success changes the visuals, swapping the end marker for the stars and the right
        // mark.
        if (isSuccess)
        {
            End.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            resulRight.SetActive(true);
        }
    }

    public void OnShank(float _time, UnityAction _callBack = null)
    {
        // Wrapping the callback lets callers pass null; the delay lets the node stagger cells
        // along the path.
        shankCA.alphaEndAction = () =>
        {
            if (_callBack != null)
            {
                _callBack();
            }
        };
        shankCA.alphaDelayTime = _time;
        shankCA.gameObject.SetActive(true);

    }


    private void Up(GameObject go)
    {
        if (InputUtils.GetTouchCount() == 1)
        {
            if (page.isPlaying)
            {
                // Lifting the finger always discards the unfinished path.
                page.lastSelectItem = null;
                page.RemoveAfterTarget();
            }
        }
    }

    /// <summary>
    /// 和上个点设置线条
    /// </summary>
    private void SetLine()
    {
        // Each link lights the tail's outgoing line and this cell's opposite line: column +1 uses
        // line1/line3, column -1 line3/line1, row +1 line2/line0, and row -1 line0/line2. Example:
        // tail (2,3) and this (2,4) show the tail's line1 and this cell's line3.
        if (page.lastSelectItem.index.x == index.x)
        {
            if (index.y - page.lastSelectItem.index.y == 1)
            {
                SetEnterAndExit(page.lastSelectItem.line1, line3);
            }
            else if (index.y - page.lastSelectItem.index.y == -1)
            {
                SetEnterAndExit(page.lastSelectItem.line3, line1);
            }
        }

        if (page.lastSelectItem.index.y == index.y)
        {
            if (index.x - page.lastSelectItem.index.x == 1)
            {
                SetEnterAndExit(page.lastSelectItem.line2, line0);
            }
            else if (index.x - page.lastSelectItem.index.x == -1)
            {
                SetEnterAndExit(page.lastSelectItem.line0, line2);
            }
        }
    }

    private void SetEnterAndExit(GameObject lastExit, GameObject currentEnter)
    {
        // The tail's exit must be set before SetSelectStatu, which replaces lastSelectItem with
        // this cell.
        page.lastSelectItem.SetExitStatu(lastExit, true);
        SetEnterStatu(currentEnter, true);
        SetSelectStatu();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(int indexX, int IndexY)
    {
        // SetNormalStatu hides the line objects but keeps their references; ClearSelectStatu then
        // drops them, so this order leaves no stale enterLine or exitLine.
        SetNormalStatu();

        ClearSelectStatu();

        gameObject.SetActive(true);
        transform.localScale = Vector3.one;

        isBomb = false;
        isTarget = false;
        isEnd = false;

        index = new Vector2(indexX, IndexY);

        resulRight.SetActive(false);
        RefreshLinePointSpace(line0);
        RefreshLinePointSpace(line1);
        RefreshLinePointSpace(line2);
        RefreshLinePointSpace(line3);
    }

    private void RefreshLinePointSpace(GameObject line)
    {
        // The step is a quarter of one cell pitch, and children are stacked along the local up
        // axis at that step. Example: cellSize.x 100 and spacing.x 20 give 30, placing children at
        // 0, 30, 60 and 90.
        var _size = (page.map.gridGroup.cellSize.x + page.map.gridGroup.spacing.x) * 0.25f;
        for (int i = 0; i < line.transform.childCount; i++)
        {
            line.transform.GetChild(i).localPosition = Vector2.up * i * _size;
        }
    }

    public void SetEnterStatu(GameObject lineOb, bool isEnter)
    {
        if (lineOb)
        {
            lineOb.SetActive(isEnter);
            // Turning a line off also forgets it, so later checks on enterLine treat the cell as
            // having no predecessor.
            enterLine = isEnter ? lineOb : null;
        }
    }

    public void SetExitStatu(GameObject lineOb, bool isExit)
    {
        if (lineOb)
        {
            lineOb.SetActive(isExit);
            exitLine = isExit ? lineOb : null;
        }
    }

    public void ClearSelectStatu()
    {
        normal.SetActive(true);
        select.SetActive(false);

        SetEnterStatu(enterLine, false);
        SetExitStatu(exitLine, false);
    }

    public void SetBomb()
    {
        isBomb = true;
    }

    public void SetStartImg()
    {
        isTarget = true;
    }

    public void SetEndImg()
    {
        isEnd = true;
    }


    public void Flip(bool isFront)
    {
        if (flipCA == null)
        {
            return;
        }
        // isFoward marks the first half of the turn. The end callback swaps the face, clears the
        // flag and plays again; the cleared flag stops the callback from repeating after the
        // second half.
        flipCA.isFoward = true;
        if (isFront)
        {
            flipCA.scaleEndAction = () =>
            {
                if (flipCA.isFoward)
                {
                    bomb.SetActive(isBomb);
                    flipCA.isFoward = false;
                    flipCA.Play();
                }
            };
        }
        else
        {
            flipCA.scaleEndAction = () =>
            {
                if (flipCA.isFoward)
                {
                    SetNormalStatu();
                    AudioManager.Instance.PlayTempSound("Game_Back");

                    target.SetActive(isTarget);
                    End.SetActive(isEnd);

                    flipCA.isFoward = false;
                    flipCA.Play();
                    // With no board flips configured, nothing else enables input, so the revealed
                    // cells do it here. Otherwise Game22MapManager.Flip does it after the final
                    // board turn.
                    if (page.game22DataModel.currentConfig.flipCount <= 0)
                    {
                        page.isPlaying = true;
                    }
                }
            };
        }

        flipCA.Play();
    }

    private void SetNormalStatu()
    {
        // Resets the bomb and result rotations that SetResultStatu may have changed in a previous
        // round.
        bomb.transform.localEulerAngles = result.transform.localEulerAngles = Vector3.zero;

        normal.SetActive(true);

        select.SetActive(false);

        target.SetActive(false);

        End.SetActive(false);

        bomb.SetActive(false);

        result.SetActive(false);

        wrong.SetActive(false);

        if (enterLine)
        {
            enterLine.SetActive(false);
        }

        if (exitLine)
        {
            exitLine.SetActive(false);
        }
    }

    private void SetSelectStatu()
    {
        normal.SetActive(false);
        select.SetActive(true);
        page.lastSelectItem = this;

        // The check keeps one entry per cell when a backtrack reselects a cell already in the
        // path.
        if (!page.selectItems.Contains(this))
        {
            page.selectItems.Add(this);
        }
    }

    public void SetWrongStatu()
    {
        normal.SetActive(false);
        select.SetActive(false);
        target.SetActive(false);
        End.SetActive(false);
        bomb.SetActive(false);
        result.SetActive(false);
        wrong.SetActive(true);
    }

    public void SetResultStatu()
    {
        // The bomb takes the negated map rotation; for example, a map at (0, 0, -90) gives the
        // bomb (0, 0, 90).
        bomb.transform.localEulerAngles = -page.map.transform.localEulerAngles;
        bomb.SetActive(true);
    }
}
