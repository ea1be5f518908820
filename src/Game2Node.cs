/*
 * Runs a sorting round: random shapes and colours are drawn, distinct shape-colour pairs are split
 * between a left and a right grid, and a centre element copies one of them for the player to send
 * either way. A send to a grid holding an equal element clears centerItem and lets the item fly
 * there, so RightAction can create the next one; any other send shows the wrong icon and calls
 * WrongAction. ExchangeElement swaps one element between the grids, and wrongStatu or
 * exchangeStatu block sending while set. Items are pooled and hidden between rounds. Most methods
 * first let CheckHotFixMethod hand the call to InvokeHotFix instead.
 */
using System.Collections;
using System.Collections.Generic;
using Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// 分门别类：把中间的元素送到含有相同元素的一组
/// </summary>
public class Game2Node : SingleGameBase
{
    /// <summary>
    /// The same object as gameModel, kept with its concrete type so the round config is read
    /// without casts.
    /// </summary>
    [HideInInspector] public Game2Model game3DataModel;

    //左右两组目标元素
    public GridLayoutGroup leftGroup;
    public GridLayoutGroup rightGroup;

    //中间元素的位置
    public Transform centerTran;

    //向左、向右的按钮
    public GameObject leftBtn;
    public GameObject rightBtn;

    //元素模板
    public GameObject itemPrefab;

    //所有形状
    public List<Texture> shapes = new List<Texture>();

    //所有颜色
    public List<Color> colors = new List<Color>();

    public GameObject wrongIcon;

    //交换目标元素的计时器
    public Game2Timer game2Timer;

    [HideInInspector] public bool wrongStatu;

    /// <summary>
    /// Set by ExchangeElement; while it or wrongStatu is true, sends are ignored, and
    /// LoadRoundScene clears both.
    /// </summary>
    [HideInInspector] public bool exchangeStatu;

    /// <summary>
    /// Gates sending, the next centre element in RightAction and the help sound; set by RoundStart,
    /// cleared by InitGameDataAndPnl and RoundOver.
    /// </summary>
    [HideInInspector] public bool isPlaying = false;

    //回收的元素
    [HideInInspector] public List<Game2Item> itemPool = new List<Game2Item>();

    //本轮使用的目标元素数据
    [HideInInspector] public List<Game2ItemModel> items = new List<Game2ItemModel>();

    //当前中间元素，送出后为空
    private Game2Item centerItem;

    private Coroutine currcoroutine;

    public override void InitGameModel(int gameid, int level)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gameid, level);
            return;
        }

        // The config starts empty; RefreshRoundData puts each round's config into currentConfig,
        // which LoadRoundScene reads.
        game3DataModel = new Game2Model(new Game2RoundConfig(), this);
        gameModel = game3DataModel;
    }

    public override void InitGameDataAndPnl()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        isPlaying = false;
        game2Timer.gameObject.SetActive(false);

        // Assigning onClick replaces any earlier handler, so calling this again does not stack
        // clicks.
        UGUIEventListener.Get(leftBtn).onClick = OnLeftClick;
        UGUIEventListener.Get(rightBtn).onClick = OnRightClick;
    }

    public override void LoadRoundScene()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        Game2RoundConfig config = game3DataModel.currentConfig;

        wrongStatu = false;
        exchangeStatu = false;
        wrongIcon.SetActive(false);

        // Recycling first empties both grids and the centre, so the new elements start in empty
        // grids.
        RecycleItems();

        //随机选出本轮的形状和颜色
        List<Texture> roundShapes = shapes.TakeRandom(config.elementShapeCount);
        game3DataModel.allColors = colors.TakeRandom(config.elementColorCount);

        //从形状和颜色的组合中选出elementCount个互不相同的元素
        items = roundShapes.Multiply(game3DataModel.allColors,
            (shape, color) => new Game2ItemModel() { sprite = shape, color = color }).TakeRandom(config.elementCount);

        //前一半放在左侧，其余放在右侧
        int leftCount = (items.Count + 1) / 2;
        // leftCount = (Count + 1) / 2 rounds up: 5 elements give 3 on the left and 2 on the right,
        // 4 give 2 and 2.
        for (int i = 0; i < items.Count; i++)
        {
            Transform parent = i < leftCount ? leftGroup.transform : rightGroup.transform;
            GetItem(parent).Init(items[i], Game2ItemType.TargetElement);
        }

        CreateCenterElement();
    }

    public override void RoundStart()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        isPlaying = true;
        // Only the first value of exchangeTimeRange is passed, so the range needs at least one
        // entry.
        game2Timer.StartTimer(game3DataModel.currentConfig.exchangeTimeRange[0],
            game3DataModel.currentConfig.exchangeReductionTime);
    }

    public override void RoundOver()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        isPlaying = false;
        game2Timer.timer.PauseTime();
        game2Timer.gameObject.SetActive(false);
    }

    /// <summary>
    /// 中间元素落到相同元素上后，出下一个中间元素
    /// </summary>
    public override void RightAction(int resultCount = 1, int targetItemId = -1)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(resultCount, targetItemId);
            return;
        }

        base.RightAction(resultCount, targetItemId);

        // The round may have ended (isPlaying cleared) or restarted with its own centre element
        // inside the base call, so a new one is made only when neither happened.
        if (isPlaying && !centerItem)
        {
            CreateCenterElement();
        }
    }

    /// <summary>
    /// 左右两组各取一个目标元素互换
    /// </summary>
    public void ExchangeElement()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        // Random.Range with ints leaves out the upper bound, so any child can be picked; both
        // grids need an element, since GetChild(0) throws on an empty grid.
        Game2Item leftItem = leftGroup.transform.GetChild(Random.Range(0, leftGroup.transform.childCount)).GetComponent<Game2Item>();
        Game2Item rightItem = rightGroup.transform.GetChild(Random.Range(0, rightGroup.transform.childCount)).GetComponent<Game2Item>();

        //交换动画结束前不接受操作
        exchangeStatu = true;
        leftItem.ExchangeTo(rightGroup.transform);
        rightItem.ExchangeTo(leftGroup.transform);
    }

    void OnLeftClick(GameObject go)
    {
        SendCenterElement(leftGroup);
    }

    void OnRightClick(GameObject go)
    {
        SendCenterElement(rightGroup);
    }

    /// <summary>
    /// 把中间元素送到一组：有相同元素则飞过去，否则抖动
    /// </summary>
    void SendCenterElement(GridLayoutGroup group)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(group);
            return;
        }

        // Input is dropped outside a round, while wrongStatu or a swap is set, and while the
        // centre element is in flight.
        if (!isPlaying || wrongStatu || exchangeStatu || !centerItem)
        {
            return;
        }

        Game2Item twin = null;
        // The first child whose model equals the centre's is the target; the loop stops there.
        for (int i = 0; i < group.transform.childCount; i++)
        {
            Game2Item item = group.transform.GetChild(i).GetComponent<Game2Item>();
            if (item.model.Equals(centerItem.model))
            {
                twin = item;
                break;
            }
        }

        if (twin)
        {
            // The element in flight no longer takes input; the item itself reports the hit when it
            // lands.
            Game2Item item = centerItem;
            // With centerItem null, sends are dropped until RightAction creates the next centre
            // element.
            centerItem = null;
            item.Right(twin);
        }
        else
        {
            // The centre element is kept, so it can be sent again.
            wrongIcon.SetActive(true);
            centerItem.Wrong();
            WrongAction(1);
        }
    }

    /// <summary>
    /// 用一个目标元素的数据生成中间元素
    /// </summary>
    void CreateCenterElement()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        centerItem = GetItem(centerTran);
        // It copies the data of a random target, so an equal element sits in one of the grids.
        centerItem.Init(items[Random.Range(0, items.Count)], Game2ItemType.CenterElement);
    }

    /// <summary>
    /// 优先从回收池中取元素，没有再新建
    /// </summary>
    Game2Item GetItem(Transform parent)
    {
        if (CheckHotFixMethod())
        {
            return (Game2Item)InvokeHotFix(parent);
        }

        Game2Item item;
        // Taken by index: Game2Item equality follows its model, so Remove could take another item.
        if (itemPool.Count > 0)
        {
            item = itemPool[itemPool.Count - 1];
            itemPool.RemoveAt(itemPool.Count - 1);
        }
        else
        {
            item = Instantiate(itemPrefab).GetComponent<Game2Item>();
        }

        // false keeps the item's local position, rotation and scale rather than its world ones.
        item.transform.SetParent(parent, false);
        return item;
    }

    /// <summary>
    /// 回收两组和中间的元素，并隐藏回收池中的元素
    /// </summary>
    void RecycleItems()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        RecycleChildren(leftGroup.transform);
        RecycleChildren(rightGroup.transform);

        // Clearing centerItem here keeps a later RightAction or send from using a pooled item.
        if (centerItem)
        {
            centerItem.transform.SetParent(game2Timer.transform);
            itemPool.Add(centerItem);
            centerItem = null;
        }

        for (int i = 0; i < itemPool.Count; i++)
        {
            itemPool[i].gameObject.SetActive(false);
        }
    }

    void RecycleChildren(Transform parent)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(parent);
            return;
        }

        // Backwards, since moving a child to the pool shifts the indices of those after it.
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Game2Item item = parent.GetChild(i).GetComponent<Game2Item>();
            item.transform.SetParent(game2Timer.transform);
            itemPool.Add(item);
        }
    }

    public override void PlaySound(UnityAction callBack = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(callBack);
            return;
        }

        // Stopping the earlier wait means only the latest callback runs; the earlier sound itself
        // keeps playing.
        if (currcoroutine != null)
        {
            StopCoroutine(currcoroutine);
        }

        // Outside a round no sound plays and callBack is never called.
        if (isPlaying)
        {
            var audioSource = AudioManager.Instance.PlayTempSound("Game2Help");
            currcoroutine = StartCoroutine(PlaySoundOrStop(audioSource.clip.length, callBack));
        }
    }

    IEnumerator PlaySoundOrStop(float time, UnityAction callBack)
    {
        // WaitForSeconds uses scaled time, so callBack runs once the clip's length has passed at
        // the current time scale.
        yield return new WaitForSeconds(time);
        callBack?.Invoke();
    }
}
