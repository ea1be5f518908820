/*
 * Builds and shows a random number puzzle of palaceNum × palaceNum cells, in which every row,
 * every column and every region (group) holds each number from 1 to palaceNum once, then blanks
 * some cells for the player to fill. CreateGame drives the flow. It resets the per-game lists,
 * then the CreateSudoku coroutine splits the grid into regions (fixed blocks or randomly grown
 * connected shapes), fills the grid row by row with retry and restart limits, reuses or creates
 * Game7Item cells in CreateMap, and finally picks cells to empty in DeletePartData. The shared
 * state is sudokuAllData (numbers by row and column), sudokuGroupData (the same numbers keyed by
 * cell inside each region) and allSurplusBlock (cells not yet given a region), and these must be
 * kept in step while generating. Most methods first call CheckHotFixMethod; when it reports a
 * replacement, they pass their arguments to InvokeHotFix and skip the local body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Linq;

public  class Game7GamePnl : HotFixBaseInheritMono {
    /// <summary>
    /// Pool of cell views reused across games; CreateMap reuses entries by index and appends newly
    /// instantiated ones, and cells beyond palaceNum² stay in this list while parked under
    /// hidePool.
    /// </summary>
    public List<Game7Item> items = new List<Game7Item>();
    public List<Game7Item> AllItems = new List<Game7Item>();
    public Game7Node node;
    public Game7Item g20ItemPfb;
    public Transform itemParent, hidePool;
    /// <summary>
    /// groupItems, rowItems and columnItems map a region, row or column index to the cells it
    /// contains; InitItemGroup must empty them before CreateMap fills them, or a new game would
    /// append to the previous game's lists.
    /// </summary>
    public Dictionary<int, List<Game7Item>> groupItems = new Dictionary<int, List<Game7Item>>();
    public Dictionary<int, List<Game7Item>> rowItems = new Dictionary<int, List<Game7Item>>();
    public Dictionary<int, List<Game7Item>> columnItems = new Dictionary<int, List<Game7Item>>();

    /// <summary>
    /// 背景图
    /// </summary>
    public RectTransform BgRt;

    /// <summary>
    /// One dictionary per region, in region-index order; each key is a (row, column) cell and each
    /// value is the number in that cell, which RefreshGroupData keeps equal to sudokuAllData so
    /// ContainsValue can test whether a region already uses a number.
    /// </summary>
    List<Dictionary<Vector2, int>> sudokuGroupData = new List<Dictionary<Vector2, int>>();

    /// <summary>
    /// Numbers 1 to palaceNum, the candidate set for every cell.
    /// </summary>
    List<int> originalData = new List<int>();

    /// <summary>
    /// How many dead ends BuildRandomArray accepts for a single row before it gives up and returns
    /// null.
    /// </summary>
    private int MAX_CALL_RANDOM_ROW_TIMES = 80;

    /// <summary>
    /// How many whole-grid refills CreateSudoku tries with the current regions before it discards
    /// them and builds new ones.
    /// </summary>
    private int MAX_RESET_ARRAY_TIMES = 220;

    /// <summary>
    /// Cells not yet assigned to a region while regions are being built; GetAdjoinBlock only offers
    /// cells still in this list.
    /// </summary>
    List<Vector2> allSurplusBlock = new List<Vector2>();
    /// <summary>
    /// Indexed by region index in CreateMap, so it needs at least palaceNum entries.
    /// </summary>
    public List<Color> Colors;
    const int gridMaxWidth = 900;
    const int cellMaxWidth = 230;

    /// <summary>
    /// Indexed [row, column]; 0 means not yet filled, because the numbers run from 1.
    /// </summary>
    int[,] sudokuAllData;
    public bool isMapCreate;
    /// <summary>
    /// Chooses how RandomGetPosition grows a region: from the cell added last when true, from the
    /// region's start cell when false.
    /// </summary>
    public bool isRandom;
    public bool IsMapCreate;

    /// <summary>
    /// When set before the map is built, CreateMap starts the number fade one frame later.
    /// </summary>
    public bool IsRoundStart;
    /// <summary>
    /// True selects the fixed block layout of CreatePalace instead of randomly grown regions.
    /// </summary>
    public bool isGroup;

    // 进入动画
    [HideInInspector]
    public CommonAnimation EnterAnim;
    public bool IsPlay;
    private void Awake()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix("Awake");
            return;
        }

        // The enter animation is expected on this same object; PlayMapCa drives it.
        EnterAnim = GetComponent<CommonAnimation>();
        canvas = PageManager.Instance.GetComponent<Canvas>();
    }
    private void PlayItemAnim()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        for (int i = 0; i < items.Count; i++)
        {
            items[i].PlayItemAnim();
        }
    }

    [HideInInspector]
    public Canvas canvas;

    /// <summary>
    /// Side length of the grid; the number of regions and the largest number also equal it.
    /// </summary>
    [HideInInspector]
    public int palaceNum;
    [HideInInspector]
    public int knownNum;
    /// <summary>
    /// Order matters: originalData, the empty grid and the cleared cell lists must all exist before
    /// the generator runs, since CreateSudoku and CreateMap read them. knownNum is how many cells
    /// stay showing; DeletePartData tries to empty the other palaceNum² − knownNum.
    /// </summary>
    public void CreateGame(int palaceNum, int knownNum)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(palaceNum, knownNum);
            return;
        }

        this.palaceNum = palaceNum;
        this.knownNum = knownNum;
        isGroup = node.game7DataModel.currentConfig.Isgroup==0;
        CreateOriginalData();
        sudokuAllData = new int[palaceNum, palaceNum];
        InitItemGroup();
        gameObject.SetActive(true);
        // CreateSudoku never yields before its end, so the whole generation, map build and
        // blanking finish inside this StartCoroutine call.
        StartCoroutine(CreateSudoku());
    }

    //生成数独
    private IEnumerator CreateSudoku()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            yield break;
        }
        isMapCreate = false;
        int resetCount = 0;         // 重置行数组的次数
        int groupResetCount = 0;    // 重置组结构的次数
        // Regions must exist before any row is built, because BuildRandomArray looks up each
        // cell's region.
        CreateRanddomGroup(palaceNum);  // 创建随机组结构

        for (int i = 0; i < palaceNum; i++)   // 遍历数字为0-9个数的行
        {
            int[] randArray = BuildRandomArray(i);  // 创建随机数组

            // Setting i to -1 makes the loop increment restart at row 0, so the grid is refilled
            // from the top with the same regions; values are zeroed and copied into the region
            // data so that old numbers stop blocking candidates.
            if (randArray == null)
            {
                i = -1;
                if (resetCount < MAX_RESET_ARRAY_TIMES)
                {
                    resetCount++;
                    ResetAllValuesToZeros();
                    RefreshGroupData();
                }
                else                          // 超过MAX_RESET_ARRAY_TIMES时，重新创建组结构
                {
                    // After MAX_RESET_ARRAY_TIMES failed refills, the regions themselves are
                    // rebuilt and the counter starts again; groupResetCount only counts these
                    // rebuilds.
                    resetCount = 0;
                    groupResetCount++;
                    CreateRanddomGroup(palaceNum);
                }
            }
            else
            {
                for (int j = 0; j < randArray.Length; j++)
                {
                    sudokuAllData[i, j] = randArray[j];
                }
                // Copying the new row into the region dictionaries lets the next row's region
                // check see it.
                RefreshGroupData();    // 更新组数据
            }

        }
        CreateMap();            // 创建地图
        // Blanking runs after CreateMap, so it works on the placed cells and their row, column and
        // region lists.
        DeletePartData();   // 清除部分地图数字


        yield break;
    }



    private void DeletePartData()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Example: palaceNum 4 and knownNum 6 give deleNum 10; since CreateMap leaves items.Count
        // at 16 or more, min is 10.
        var deleNum = palaceNum * palaceNum - knownNum;
        var min = Mathf.Min(deleNum, palaceNum * palaceNum, items.Count);  // 取最小值  比较需要取消的格子数 剩余可用格子数 拼图格子数  确保需要取消的格子数一定 小于可用格子数
        List<Game7Item> deleteList = new List<Game7Item>();   // 待取消列表
        bool isSucceed = false; // 是否成功


        // 行列组循环
        if (!isSucceed)
        {
            // Three quick passes come first: one random cell per region, then per row, then per
            // column, each stopping as soon as min cells are chosen; chosen cells are marked
            // ItemOne so later passes skip them.
            isSucceed = DeleteRowGroupCulmn(groupItems, deleteList, min);
        }

        if (!isSucceed)
        {
            isSucceed = DeleteRowGroupCulmn(rowItems, deleteList, min);
        }

        if (!isSucceed)
        {
            isSucceed = DeleteRowGroupCulmn(columnItems, deleteList, min);
        }

        // If those passes fall short, sizes 4 and 6 try a pair search: for a candidate cell, find
        // a cell with the same answer in a partner row and another in a partner column, lock both
        // partners as ItemOne and queue the candidate. Other sizes get no further pass, and
        // whatever deleteList holds is still blanked below, so fewer than min cells may be
        // emptied.
        if (!isSucceed)
        {
            #region 4
            if (palaceNum == 4)   // 4号地图
            {
                for (int i = 0; i < items.Count; i++)
                {
                    bool isSole = false;
                    var deleteItem = items[i];
                    if (deleteList.Contains(items[i]) || items[i].itemLvel == ItemLevel.ItemOne)
                        continue;

                    // The partner row flips the lowest bit: 0↔1, 2↔3.
                    int row = deleteItem.row;
                    if (row % 2 == 0)
                    {
                        row++;
                    }
                    else
                    {
                        row--;
                    }
                    // On a match deleteItem becomes that partner-row cell; items[i] itself is the
                    // cell that gets queued.
                    for (int j = 0; j < rowItems[row].Count; j++)
                    {
                        if (rowItems[row][j].answerNum == items[i].answerNum)
                        {
                            if (rowItems[row][j].itemLvel != ItemLevel.ItemOne)
                            {
                                deleteItem = rowItems[row][j];
                                isSole = true;
                                break;
                            }
                        }
                    }

                    if (isSole)
                    {
                        // The partner column is paired the same way, 0↔1 and 2↔3.
                        int column = items[i].column;
                        if (column % 2 == 0)
                        {
                            column++;
                        }
                        else
                        {
                            column--;
                        }
                        for (int j = 0; j < columnItems[column].Count; j++)
                        {
                            if (columnItems[column][j].answerNum == items[i].answerNum)
                            {
                                if (columnItems[column][j].itemLvel != ItemLevel.ItemOne)
                                {
                                    // Only items[i] is queued; the two partners are set to
                                    // ItemOne, so later iterations take them neither as candidates
                                    // nor as partners.
                                    deleteList.Add(items[i]);
                                    columnItems[column][j].itemLvel = ItemLevel.ItemOne;
                                    deleteItem.itemLvel = ItemLevel.ItemOne;
                                    isSole = true;
                                    if (deleteList.Count == min)
                                    {
                                        isSucceed = true;
                                        break;
                                    }
                                    isSole = false;
                                    break;
                                }
                            }
                        }
                    }

                    if (isSucceed) break;
                }
            }
            #endregion
            #region 6
            if (palaceNum == 6)  // 6号地图
            {
                for (int i = 0; i < items.Count; i++)   // 进行筛选 - 0:0号位 1:3/4/5号位 2:1/2号位 3;3/4/5号格子 4:2/1号格子 5:5/4/3号格子
                {
                    bool isSole = false;        // 唯一性
                    var deleteItem = items[i];// 待取消格子
                    if (deleteList.Contains(items[i]) || items[i].itemLvel == ItemLevel.ItemOne)    // 如果已选中格子 或者 待取消格子的level等于0 则跳过该格子
                        continue;

                    int row = deleteItem.row;     

                    // Rows are searched within their run of three: rows 0–2 look at the other two
                    // of 0–2, rows 3–5 at the other two of 3–5, the nearer one first; unlike the
                    // size 4 case, GetSoleRow only accepts a partner whose level is ItemTwo.
                    switch (row)
                    {
                        case 0:
                            isSole = GetSoleRow(ref deleteItem , deleteList , row + 1);

                            if (!isSole)
                            {
                                isSole = GetSoleRow(ref deleteItem, deleteList, row + 2);
                            }
                            break;
                        case 1:
                            isSole = GetSoleRow(ref deleteItem, deleteList, row - 1);

                            if (!isSole)
                            {

                                isSole = GetSoleRow(ref deleteItem, deleteList, row + 1);
                            }

                            break;
                        case 2:
                            isSole = GetSoleRow(ref deleteItem, deleteList, row - 1);

                            if (!isSole)
                            {
                                isSole = GetSoleRow(ref deleteItem, deleteList, row - 2);
                            }
                            break;
                        case 3:
                            isSole = GetSoleRow(ref deleteItem, deleteList, row + 1);

                            if (!isSole)
                            {
                                isSole = GetSoleRow(ref deleteItem, deleteList, row + 2);
                            }
                            break;
                        case 4:
                            isSole = GetSoleRow(ref deleteItem, deleteList, row - 1);

                            if (!isSole)
                            {
                                isSole = GetSoleRow(ref deleteItem, deleteList, row + 1);
                            }
                            break;
                        case 5:
                            isSole = GetSoleRow(ref deleteItem, deleteList, row - 1);

                            if (!isSole)
                            {
                                isSole = GetSoleRow(ref deleteItem, deleteList, row - 2);
                            }
                            break;
                        default:
                            break;
                    }
                    if (isSole)
                    {
                               
                        // The column partner still flips the lowest bit (0↔1, 2↔3, 4↔5) and only
                        // needs a level other than ItemOne.
                        int column = items[i].column;

                        if (column % 2 == 0)
                        {
                            column++;
                        }
                        else
                        {
                            column--;
                        }
                        for (int j = 0; j < columnItems[column].Count; j++)
                        {
                            if (columnItems[column][j].answerNum == items[i].answerNum)
                            {
                                if (columnItems[column][j].itemLvel != ItemLevel.ItemOne)
                                {
                                    deleteList.Add(items[i]);
                                    columnItems[column][j].itemLvel = ItemLevel.ItemOne;
                                    deleteItem.itemLvel = ItemLevel.ItemOne;
                                    isSole = true;
                                    if (deleteList.Count == min)
                                    {
                                        isSucceed = true;
                                        break;
                                    }
                                    isSole = false;
                                    break;
                                }
                            }
                        }
                        if (isSucceed)
                            break;
                    }
                }

            }
            #endregion
        }
        // Every queued cell shows 0 and has its status switched off; isStart then marks the board
        // as ready.
        for (int i = 0; i < deleteList.Count; i++)   // 添加待取消格子
        {
            deleteList[i].InputNumWithRefresh(0);
            deleteList[i].ChangeItemStatu(false);
        }
        isStart = true;
    }

    /// <summary>
    /// Returns true when the given row holds a cell with the same answer whose itemLvel is ItemTwo,
    /// and hands that cell back in deleteItem.
    /// </summary>
    private bool GetSoleRow(ref Game7Item deleteItem, List<Game7Item> deleteList, int row)
    {
        // deleteItem is passed by ref: on success the caller's variable then refers to the partner
        // cell, and on failure it keeps the original cell.
        for (int i = 0; i < rowItems[row].Count; i++)
        {
            if (rowItems[row][i].answerNum == deleteItem.answerNum)
            {
                if (rowItems[row][i].itemLvel == ItemLevel.ItemTwo)
                {
                    deleteItem = rowItems[row][i];
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 删除行组列
    /// </summary>
    /// <param name="Itemlists"></param>
    /// <param name="DeleteList"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    private bool DeleteRowGroupCulmn(Dictionary<int, List<Game7Item>> Itemlists, List<Game7Item> DeleteList, int count)
    {
        if (CheckHotFixMethod())
        {
            return (bool)InvokeHotFix(Itemlists, DeleteList, count);
        }

        // Visits each of the palaceNum lists once and draws one index; Random.Range with ints
        // excludes the upper bound, so the index is 0 to palaceNum−1. A draw that hits an already
        // chosen or ItemOne cell is skipped, so one pass adds at most palaceNum cells.
        for (int i = 0; i < palaceNum; i++)
        {
            Game7Item game7Item = Itemlists[i][Random.Range(0, palaceNum)];
            if (DeleteList.Contains(game7Item) || game7Item.itemLvel == ItemLevel.ItemOne)
            {

            }
            else
            {
                DeleteList.Add(game7Item);
                game7Item.itemLvel = ItemLevel.ItemOne;
                // Returns true only when the shared list reaches exactly count; the list keeps its
                // additions across the region, row and column passes.
                if (DeleteList.Count == count)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void CreateMap()   // 按已经分组的数据进行地图创建
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        GetGridSize();
        for (int i = 0; i < items.Count; i++)
        {
            // All pooled cells are parked under hidePool first, and the needed ones are moved back
            // under itemParent in row-major order, so sibling order in the grid layout follows the
            // board.
            items[i].gameObject.transform.SetParent(hidePool);
        }
        isStart = false;

        for (int i = 0; i < palaceNum; i++)   // i 纵坐标值
        {
            for (int j = 0; j < palaceNum; j++)  // j 横坐标值
            {
                // Row-major index, e.g. palaceNum 4, row 2, column 1 gives 9.
                var index = palaceNum * i + j;
                Game7Item item;
                if (index < items.Count)
                {
                    item = items[index];
                    item.transform.SetParent(itemParent);
                }
                else
                {
                    item = Instantiate(g20ItemPfb, itemParent);
                    items.Add(item);
                }


                // Position in sudokuGroupData of the region holding this cell; it also picks the
                // cell colour.
                int groupIndex = sudokuGroupData.FindIndex((ss) => ss.ContainsKey(new Vector2(i, j)));//获得行列的组数

                item.Init(sudokuAllData[i, j], i, j, groupIndex, Colors[groupIndex]);
                groupItems[groupIndex].Add(item);
                rowItems[i].Add(item);
                columnItems[j].Add(item);


            }
        }
        IsMapCreate = true;
        if (IsRoundStart)
        {
            StartCoroutine(DelayFade());
        }


    }

    private void GetGridSize()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        var grid = itemParent.GetComponent<GridLayoutGroup>();    // 获取当前地图格子
        grid.constraintCount = palaceNum;    //  取值(为一行显示6/看棋盘大小输出行数是边长或者四到六)
        // Fixed 230-pixel cells are used only while palaceNum cells plus 3-pixel gaps total less
        // than 900: palaceNum 3 needs 696 and fits, palaceNum 4 needs 929 and does not, so its
        // cells are scaled to fit 900.
        if (Mathf.Min(gridMaxWidth, palaceNum * cellMaxWidth + (palaceNum - 1) * 3) < gridMaxWidth)
        {
            grid.cellSize = new Vector2(cellMaxWidth, cellMaxWidth);  // 数独地图单数字格子大小

            BgRt.sizeDelta = new Vector2(250 * palaceNum, 250 * palaceNum);
        }
        else
        {
            // Example: palaceNum 6 with a spacing of 3 gives (900 + 3) / 6 = 150.5, so the
            // background becomes 963 by 968.
            var cellSize = (gridMaxWidth + grid.spacing.x) / palaceNum;
            grid.cellSize = new Vector2(cellSize, cellSize);

            BgRt.sizeDelta = new Vector2(cellSize * palaceNum + 60f, cellSize * palaceNum + 65f);
        }

        // The number bar matches the background width at a fixed height of 219.
        node.numsTf.GetComponent<RectTransform>().sizeDelta = new Vector2(BgRt.sizeDelta.x, 219);

    }

    /// <summary>
    /// 更新当前的数独列表 更新后会按检测的顺序重新分配新的值
    /// </summary>
    private void RefreshGroupData()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Each cell value overwrites the entry in its region's dictionary, so after
        // ResetAllValuesToZeros this pass also clears every region.
        for (int i = 0; i < sudokuAllData.GetLength(0); i++)   // x轴要输出的数字列表
        {
            for (int j = 0; j < sudokuAllData.GetLength(1); j++)   // y轴要输出的数字列表
            {
                Vector2 pos = new Vector2(i, j);
                sudokuGroupData[GetGroupIndex(pos)][pos] = sudokuAllData[i, j];
            }
        }
    }

    /// <summary>
    /// 当重新生成时将已有的数字改为空值
    /// </summary>
    private void ResetAllValuesToZeros()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        for (int i = 0; i < palaceNum; i++)
        {
            for (int j = 0; j < palaceNum; j++)
            {
                sudokuAllData[i, j] = 0;
            }
        }
    }


    /// <summary>
    ///  返回从 排列的随机列
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private int[] BuildRandomArray(int row)
    {
        if (CheckHotFixMethod())
        {
            return (int[])InvokeHotFix(row);
        }

        // Builds one row from left to right; the rows above it must already be in sudokuAllData,
        // because they are read for the column check.
        int reBuildTimes = 0;   // 初始化重新生成数独列表次数
        List<int> surplusList = new List<int>();    // 剩余可用数字列表
        List<int> rowOriginalList = new List<int>();    // 行初始表示

        for (int i = 0; i < palaceNum; i++)    // 遍历数字为0-9个数的列
        {
            surplusList.Clear();   
            surplusList.AddRange(originalData); // 添加原始列表数到剩余可用列表

            // Candidates for this column start as 1 to palaceNum, minus the numbers already picked
            // earlier in this row.
            surplusList.RemoveAll((terget) =>
            {
                return rowOriginalList.Contains(terget); 
            });   // 如果横坐标序列上有设置过的数值，则将剩余可用列表中相同的数值移除
            
            if (surplusList.Count > 0)            // 如果剩余列表数量大于0
            {
                // Then remove the numbers already in this column in the rows above.
                for (int j = 0; j < row; j++)     // 遍历行
                {
                    int storeNum = sudokuAllData[j, i];     // 储存数独矩阵中   行位置横坐标为j   列位置纵坐标为i     的数值为第j行第i个数值
                    if (surplusList.Contains(storeNum))     // 如果可用列表中有已经存储的数值，则移除可用列表中的该数值
                    {
                        surplusList.Remove(storeNum);
                    }
                }

                if (surplusList.Count > 0)
                {
                    int groupIndex = GetGroupIndex(new Vector2(row, i));    // 获取当前位置所属的组索引
                    // Finally remove the numbers already present in the cell's region, as of the
                    // last RefreshGroupData; duplicates within this row were removed above.
                    surplusList.RemoveAll((terget) =>
                    {
                        return sudokuGroupData[groupIndex].ContainsValue(terget);
                    }); //如果某一组的所有格子中有已储存的值则移除可用列表中的该值确保组的唯一性
                }

            }

            if (surplusList.Count > 0)      // 如果可用列表中数量大于0个
            {
                // Example: palaceNum 4, row 1, column 0, with row 0 starting with 3: candidates
                // 1–4, nothing picked yet in this row, 3 removed for the column, leaving 1, 2 and
                // 4, minus any numbers in the region.
                rowOriginalList.Add(surplusList[Random.Range(0, surplusList.Count)]);   // 在可用列表中随机一个数值存储到当前行的数组中
            }
            else
            {
                reBuildTimes++;                     // 如果没有可用数值 重建次数+1
                // A dead end restarts the row from column 0 (i becomes -1 before the increment);
                // after MAX_CALL_RANDOM_ROW_TIMES dead ends, null is returned so that CreateSudoku
                // restarts the whole grid.
                if (reBuildTimes < MAX_CALL_RANDOM_ROW_TIMES)                     // 判断是否超过系统初始的最大行重建次数
                {
                    i = -1;                        // 重建初始行数组
                    rowOriginalList.Clear();       // 清除行初始表格
                }
                else
                {
                    reBuildTimes = 0;               // 如果超过重建次数，则返回//重新创建组结构
                    return null;
                }
            }
        }

        return rowOriginalList.ToArray();  //将初始表格转换为数组
    }

    /// <summary>
    ///  获得位置值所属的组索引
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    private int GetGroupIndex(Vector2 position)
    {
        if (CheckHotFixMethod())
        {
            return (int)InvokeHotFix(position);
        }

        // Linear search over regions; returns -1 when no region holds the cell.
        for (int i = 0; i < sudokuGroupData.Count; i++)
        {
            if (sudokuGroupData[i].ContainsKey(position))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 创建随机组
    /// </summary>
    /// <param name="gongNum"></param>
    private void CreateRanddomGroup(int gongNum)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gongNum);
            return;
        }

        sudokuGroupData.Clear();  // 清除组数据
        InitAllSurplusBlock();
        // The fixed layout needs no retries, so the method returns straight after CreatePalace.
        if (isGroup)
        {
            CreatePalace();
            return;
        }
        for (int i = 0; i < palaceNum; i++)   // 遍历每个组
        {
            //根据矩阵块的行列信息 randomgetposition()计算获得具体信息
            Dictionary<Vector2, int> groupData = new Dictionary<Vector2, int>();    // 创建组字典类

            // Find applies the predicate to each remaining cell. The predicate scans
            // allSurplusBlock and replaces its running minimum whenever either coordinate is
            // smaller, so with remaining (0,2), (0,3), (1,0), (1,1) it settles on (1,0). The
            // result is always a remaining cell, because the first cell's x is below palaceNum.
            Vector2 startPos = allSurplusBlock.Find((target) =>                   // 在矩阵块列表中查询位置值
                {
                    Vector2 min = Vector2.one * gongNum;
                    for (int k = 0; k < allSurplusBlock.Count; k++)
                    {
                        if (allSurplusBlock[k].x < min.x || allSurplusBlock[k].y < min.y)
                        {
                            min = allSurplusBlock[k];
                        }
                    }

                    return min.Equals(target);
                });

            groupData.Add(startPos, 0);                                             
            allSurplusBlock.Remove(startPos);                                      // 把位置值从矩阵块列表中移除

            // Grows the region to palaceNum connected cells, removing each one from
            // allSurplusBlock.
            bool isSucceed = RandomGetPosition(startPos, groupData);               // 给组字典类添加位置值和组索引
           
            // A region that cannot grow because earlier regions box it in discards every region
            // built so far and restarts from a full grid; there is no limit on these restarts.
            if (!isSucceed)                                                        // 如果没有成功生成一组则清除刚生成的组数据，重新生成一次
            {
                i = -1;
                sudokuGroupData.Clear();
                InitAllSurplusBlock();
            }
            else
            {
                sudokuGroupData.Add(groupData);                                   // 成功生成组后将组添加到组列表中
            }
        }
    }
    /// <summary>
    /// Tiles the grid with fixed blocks, numbering regions band by band: size 4 uses 2×2 blocks (0
    /// = rows 0–1 columns 0–1, 1 = rows 0–1 columns 2–3, and so on), size 6 uses blocks of 2 rows
    /// by 3 columns, and size 3 makes each row one region; other sizes add no regions. Each step
    /// advances j past its block, and for 4 and 6 the outer loop skips the block's second row.
    /// </summary>
    public void CreatePalace()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        for (int i = 0; i < palaceNum; i++)
        {
            for (int j = 0; j < palaceNum; j++)
            {
                Dictionary<Vector2, int> groupData = new Dictionary<Vector2, int>();    // 创建组字典类
                if (palaceNum == 4)
                {

                    groupData.Add(new Vector2(i, j), 0);
                    groupData.Add(new Vector2(i + 1, j), 0);
                    groupData.Add(new Vector2(i, j + 1), 0);
                    groupData.Add(new Vector2(i + 1, j + 1), 0);

                    allSurplusBlock.Remove(new Vector2(i, j));
                    allSurplusBlock.Remove(new Vector2(i + 1, j));
                    allSurplusBlock.Remove(new Vector2(i, j + 1));
                    allSurplusBlock.Remove(new Vector2(i + 1, j + 1));
                    j++;
                    sudokuGroupData.Add(groupData);
                }
                else if(palaceNum==6)
                {

                    groupData.Add(new Vector2(i, j), 0);
                    groupData.Add(new Vector2(i + 1, j), 0);
                    groupData.Add(new Vector2(i, j + 1), 0);
                    groupData.Add(new Vector2(i + 1, j + 1), 0);
                    groupData.Add(new Vector2(i, j + 2), 0);
                    groupData.Add(new Vector2(i + 1, j + 2), 0);

                    allSurplusBlock.Remove(new Vector2(i, j));
                    allSurplusBlock.Remove(new Vector2(i + 1, j));
                    allSurplusBlock.Remove(new Vector2(i, j + 1));
                    allSurplusBlock.Remove(new Vector2(i + 1, j + 1));
                    allSurplusBlock.Remove(new Vector2(i, j + 2));
                    allSurplusBlock.Remove(new Vector2(i + 1, j + 2));
                    j += 2;
                    sudokuGroupData.Add(groupData);
                }

                if ( palaceNum == 3)
                {
                    groupData.Add(new Vector2(i, j), 0);
                    groupData.Add(new Vector2(i, j + 1), 0);
                    groupData.Add(new Vector2(i, j + 2), 0);
                    allSurplusBlock.Remove(new Vector2(i, j));
                    allSurplusBlock.Remove(new Vector2(i, j + 1));
                    allSurplusBlock.Remove(new Vector2(i, j + 2));
                    sudokuGroupData.Add(groupData);
                    j += 2;
                }

            }
            if (palaceNum == 4 || palaceNum == 6)
            {
                 i++;
            }
           
        }
    }

    /// <summary>
    /// 创建随机的组
    /// </summary>
    /// <param name="startpos"></param>
    /// <param name="targetGroup"></param>
    /// <returns></returns>
    private bool RandomGetPosition(Vector2 startpos, Dictionary<Vector2, int> targetGroup)
    {
        if (CheckHotFixMethod())
        {
            return (bool)InvokeHotFix(startpos, targetGroup);
        }

        Vector2 currentPos = startpos;                  //  作为开始位置值
        // Adds palaceNum − 1 cells to the single start cell, so a successful region has exactly
        // palaceNum cells.
        for (int i = 0; i < palaceNum - 1; i++)          //  组长宽=参数的个数
        {
            if (targetGroup.Count < palaceNum)
            {
                List<Vector2> surplusList;   // 进行筛选后的毗邻的剩余位置表
                if (isRandom)
                {
                    surplusList = GetAdjoinBlock(currentPos);   // 获得邻接块
                }
                else
                {
                    surplusList = GetAdjoinBlock(startpos);     // 获得邻接块
                }
                // If the anchor has no free neighbour, the first region member in key order that
                // has one is used instead.
                if (surplusList.Count == 0)
                {
                    foreach (var item in targetGroup.Keys)      // 在组数据中进行循环查询
                    {
                        surplusList = GetAdjoinBlock(item);     // 在组数据中进行循环查询     // 获得邻接块
                        if (surplusList.Count > 0)          // 如果邻接块的数量大于0 
                        {
                            break;                      // 退出循环
                        }
                    }
                }
                // false tells CreateRanddomGroup to start all regions over.
                if (surplusList.Count < 1)          // 邻接块的数量小于1
                {
                    return false;                   //  返回假
                }
                int randemIndex = Random.Range(0, surplusList.Count);   // 生成一个可用列表随机值
                currentPos = surplusList[randemIndex];              // 把当前位置赋值为该随机值
                targetGroup.Add(currentPos, 0);                     // 分配组索引给当前位置
                allSurplusBlock.Remove(currentPos);                 // 从矩阵列表中将当前位置移除
            }
        }
        return true;        // 组创建完成
    }

    /// <summary>
    /// 获取邻接块
    /// </summary>
    /// <param name="targetPos">目标位置</param>
    /// <returns></returns>
    private List<Vector2> GetAdjoinBlock(Vector2 targetPos)  // 获得所有邻接块
    {
        if (CheckHotFixMethod())
        {
            return (List<Vector2>)InvokeHotFix(targetPos);
        }

        // Returns up to four cells that differ by one in x or y and are still unassigned;
        // positions off the grid are never in allSurplusBlock, so no bounds check is needed.
        List<Vector2> list = new List<Vector2>();

        Vector2 leftPos = new Vector2(targetPos.x - 1, targetPos.y);    // 左边位置等于当前位置横坐标减一
        if (allSurplusBlock.Contains(leftPos))                          // 矩阵列表剩余值中包含左边位置值
        {
            list.Add(leftPos);                                          // 添加到剩余列表里面
        }

        Vector2 rightPos = new Vector2(targetPos.x + 1, targetPos.y);
        if (allSurplusBlock.Contains(rightPos))
        {
            list.Add(rightPos);
        }

        Vector2 upPos = new Vector2(targetPos.x, targetPos.y - 1);
        if (allSurplusBlock.Contains(upPos))
        {
            list.Add(upPos);
        }

        Vector2 downPos = new Vector2(targetPos.x, targetPos.y + 1);
        if (allSurplusBlock.Contains(downPos))
        {
            list.Add(downPos);
        }

        return list;
    }


    private void InitAllSurplusBlock()   // 创建矩阵块列表
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Refills the list with every cell in row-major order; the start-cell search in
        // CreateRanddomGroup depends on this order.
        allSurplusBlock.Clear();                                         // 清除矩阵块列表
        for (int i = 0; i < palaceNum; i++)                 // i是当前宫的  检测的边长
        {
            for (int j = 0; j < palaceNum; j++)      //j 是当前组的边长
            {
                allSurplusBlock.Add(new Vector2(i, j));             // 矩阵块列表添加坐标值
            }
        }
    }

    /// <summary>
    /// 播放地图生成动画
    /// </summary>
    public void PlayMapCa(Vector2 _from, Vector2 _midle, Vector2 _to, UnityAction action)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_from, _midle, _to, action);
            return;
        }

        EnterAnim.transform.localPosition = _from;
        // pointList must already hold at least three points; these are overwritten, not added.
        EnterAnim.pointList[0] = _from;
        EnterAnim.pointList[1] = _midle;
        EnterAnim.pointList[2] = _to;
        // Assignment replaces any earlier end action, and PlayItemAnim is appended afterwards, so
        // the caller's action runs before the cells animate.
        EnterAnim.pointEndAction = action;
        EnterAnim.gameObject.SetActive(true);
        EnterAnim.pointEndAction += () =>
        {
            PlayItemAnim();
        };
        EnterAnim.Play();
    }

    /// <summary>
    /// 初始化格子组
    /// </summary>
    private void InitItemGroup()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Existing lists are kept and cleared, and missing ones are created for indices 0 to
        // palaceNum−1; lists for higher indices left from a larger earlier game are not touched.
        for (int i = 0; i < palaceNum; i++)
        {
            if (groupItems.ContainsKey(i))
            {
                groupItems[i].Clear();
            }
            else
            {
                groupItems.Add(i, new List<Game7Item>());
            }
        }

        for (int i = 0; i < palaceNum; i++)
        {
            if (rowItems.ContainsKey(i))
            {
                rowItems[i].Clear();
            }
            else
            {
                rowItems.Add(i, new List<Game7Item>());
            }

        }

        for (int i = 0; i < palaceNum; i++)
        {
            if (columnItems.ContainsKey(i))
            {
                columnItems[i].Clear();
            }
            else
            {
                columnItems.Add(i, new List<Game7Item>());
            }
        }
    }

    /// <summary>
    /// 创建原始数据
    /// </summary>
    private void CreateOriginalData()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Example: palaceNum 4 gives 1, 2, 3, 4.
        originalData.Clear();
        for (int i = 0; i < palaceNum; i++)
        {
            originalData.Add(i + 1);
        }
    }
    /// <summary>
    /// False while CreateMap rebuilds the board and true once DeletePartData has blanked cells.
    /// </summary>
    [HideInInspector]
    public bool isStart;
    IEnumerator DelayFade()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            yield break;
        }

        // Waits one frame before fading the numbers.
        yield return WaitForUtils.WaitFrame;
        NumFadeOutPlay();
    }

    /// <summary>
    /// 数字褪色
    /// </summary>
    public void NumFadeOutPlay()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Does nothing until CreateMap has run; every pooled cell fades, including any parked
        // under hidePool.
        if (!IsMapCreate)
        {
            return;
        }
        for (int i = 0; i < items.Count; i++)
        {
            items[i].NumFadeOut();
        }
    }
}
