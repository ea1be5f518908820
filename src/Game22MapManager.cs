/*
 * Builds and animates the board for a round. RefreshMapData sizes the grid from the layout config,
 * reuses or creates cells, and marks bombs, start and end from a random map layout. RoundStart
 * shows the bombs, waits the configured observe time, turns the faces back, and chains the
 * configured board flips through the Flip coroutine, whose last turn sets the node's isPlaying so
 * input starts. Enter and exit animations wrap each round, and the exit also clears isPlaying.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Game22MapManager : HotFixBaseInheritMono
{
    public Game22Node page;

    private GameMap gameMap;

    /// <summary>
    /// 整体游戏地图数据
    /// </summary>
    private GameMapModel gmm;

    [HideInInspector]
    public Game22MapData mapData;


    /// <summary>
    /// Prefab cloned into gridGroup when the pool of cells is too small.
    /// </summary>
    public Game22Item game7ItemPf;

    /// <summary>
    /// 当前物品集合 控制器
    /// </summary>
    public GridLayoutGroup gridGroup;

    private CommonAnimation enterCa;
    private CommonAnimation exitCa;
    private CommonAnimation flipCa;

    /// <summary>
    /// 当前物品集合
    /// </summary>
    private List<Game22Item> nowItems = new List<Game22Item>();

    /// <summary>
    /// 所有物品集合
    /// </summary>
    private List<Game22Item> allItems = new List<Game22Item>();

    [HideInInspector]
    public List<Game22Item> currentBombItems = new List<Game22Item>();

    /// <summary>
    /// Handle of the delayed observe step, kept so Game22Node.InitGameDataAndPnl can stop it
    /// through EternalGameObject.
    /// </summary>
    public Coroutine coroutine;

    [HideInInspector]
    public Game22Item CurrEndItem;
    // Start is called before the first frame update
    void Start()
    {
        InitCA();
        gameMap = new GameMap(page.gameId);
        mapData = new Game22MapData();

    }

    private void InitCA()
    {
        // Relies on component order on this object: the first three CommonAnimation components are
        // enter, exit and flip.
        var _ca = GetComponents<CommonAnimation>();
        enterCa = _ca[0];
        exitCa = _ca[1];
        flipCa = _ca[2];
        // A matchWidthOrHeight of 1 means the canvas scales by height; the board is then shrunk to
        // 80%.
        if(EternalGameObject.Instance.rootCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight == 1)
        {
            transform.localScale = Vector3.one * 0.8f;
        }
    }

    public void PlayEnterAnimation(UnityAction callback)
    {
        AudioManager.Instance.PlayTempSound("GameEnterOrExit");
        enterCa.pointEndAction = callback;
        enterCa.Play();
    }

    public void PlayExitAnimation(UnityAction callback)
    {
        page.isPlaying = false;
        AudioManager.Instance.PlayTempSound("GameEnterOrExit");
        exitCa.pointEndAction = callback;
        exitCa.Play();
    }

    /// <summary>
    /// 回合开始
    /// </summary>
    public void RoundStart()
    {
        // Unity's overloaded check returns here when this component has been destroyed.
        if (!this) return;
        for (int i = 0; i < gmm.mapColumn * gmm.mapRow; i++)
        {
            if (nowItems[i].isBomb)
            {
                nowItems[i].Flip(true);
            }
        }

        // Bombs stay face up for observeTime. The delayed step then hides bombs, starts and ends,
        // and begins board flips only when flipCount is above zero, because item Flip enables play
        // itself when the count is zero or less.
        coroutine = UIUtils.DelayExecuteAction(page.game22DataModel.currentConfig.observeTime, () =>
        {
            for (int i = 0; i < gmm.mapColumn * gmm.mapRow; i++)
            {
                if (nowItems[i].isBomb || nowItems[i].isTarget || nowItems[i].isEnd)
                {
                    nowItems[i].Flip(false);
                }
            }

            if (page != null)
            {
                var _roundConfig = page.game22DataModel.currentConfig;

                if (gameObject && _roundConfig != null && _roundConfig.flipCount > 0)
                {
                    StartCoroutine(Flip(GetNextFlipMode(_roundConfig.flipCount), _roundConfig.flipCount));
                }
            }
        });
    }

    public List<Game22Item> RefreshMapData()
    {
        gmm = gameMap.GetTargetMapData(page.game22DataModel.currentConfig.mapConfigId);
        transform.GetComponent<RectTransform>().sizeDelta = gmm.mapSize;

        gameMap.SetGridLayoutGroupData(gmm, gridGroup);

        Game22MapDataModel _mapDataModel;

        for (int i = 0; i < allItems.Count; i++)
        {
            allItems[i].gameObject.SetActive(false);
        }
        nowItems.Clear();

        for (int j = 0; j < gmm.mapRow; j++)
        {
            for (int i = 0; i < gmm.mapColumn; i++)
            {
                // Row-major index: with 4 columns, row 1 column 2 is cell 6.
                int _index = j * gmm.mapColumn + i;
                Game22Item _item;
                if (_index >= allItems.Count)
                {
                    _item = Instantiate(game7ItemPf, gridGroup.transform);
                    allItems.Add(_item);
                }
                else
                {
                    _item = allItems[_index];
                }
                nowItems.Add(_item);
                // Init receives (row, column), which becomes the item's index.
                _item.Init(j, i);
            }
        }

        _mapDataModel = mapData.GetTargetMapData(page.game22DataModel.currentConfig.mapConfigId, page.game22DataModel.currentConfig.bombNum);

        // Without a matching layout, the alert is shown and the cells are returned with no bombs,
        // start or end.
        if(_mapDataModel == null)
        {
            TipManager.Instance.OpenTip(TipType.AlertTip, "MapData Error!!", 0f, () => { });
            return nowItems;
        }

        for (int i = 0; i < gmm.mapRow * gmm.mapColumn; i++)
        {
            // Layout codes as handled below: 0 leaves the cell empty, 1 makes a bomb, 2 a start,
            // and 3 the end, which becomes CurrEndItem for result display.
            if (_mapDataModel.mapData[i] == 0)
            {
                continue;
            }
            else if (_mapDataModel.mapData[i] == 1)
            {
                nowItems[i].SetBomb();
                page.map.currentBombItems.Add(nowItems[i]);
            }
            else if (_mapDataModel.mapData[i] == 2)
            {
                nowItems[i].SetStartImg();
            }
            else if (_mapDataModel.mapData[i] == 3)
            {
                nowItems[i].SetEndImg();

                CurrEndItem = nowItems[i];
            }
        }


        return nowItems;
    }

    private IEnumerator Flip(Game7MapFlipType type, int flipCount)
    {
        // Real-time one-second pause before each board turn.
        yield return WaitForUtils.WaitForSecondsRealtime(1f);

        flipCount--;
        // The animation runs from the current angles to one target: +180 about y, +180 about x,
        // -90 about z (clockwise) or +90 about z. Angles accumulate, so a second clockwise turn
        // starts from where the first ended.
        flipCa.angleList.Clear();

        flipCa.angleList.Add(transform.localEulerAngles);

        switch (type)
        {
            case Game7MapFlipType.HorizontalFlip:

                flipCa.angleList.Add(transform.localEulerAngles + Vector3.up * 180);
                break;
            case Game7MapFlipType.VerticalFlip:

                flipCa.angleList.Add(transform.localEulerAngles + Vector3.right * 180);
                break;
            case Game7MapFlipType.ClockwiseRotate:

                flipCa.angleList.Add(transform.localEulerAngles + Vector3.back * 90);
                break;
            case Game7MapFlipType.AnticlockwiseRotate:

                flipCa.angleList.Add(transform.localEulerAngles + Vector3.forward * 90);
                break;
        }

        // The count is decremented before this test, so flipCount 2 gives two turns. The first
        // chains another Flip with 1 left; the second reaches 0 and enables play.
        if(flipCount == 0)
        {
            flipCa.angleEndAction = () =>
            {
                page.isPlaying = true;
            };
        }
        else
        {
            flipCa.angleEndAction = () =>
            {
                StartCoroutine(Flip(GetNextFlipMode(flipCount), flipCount));
            };
        }

        flipCa.Play();
    }

    private Game7MapFlipType GetNextFlipMode(int flipCount)
    {
        var _currentConfig = page.game22DataModel.currentConfig;

        if (_currentConfig.isRandom == 1)
        {
            // Random.Range with int bounds excludes the upper bound, so any configured mode can be
            // chosen, repeats included.
            return (Game7MapFlipType)_currentConfig.flipMode[Random.Range(0, _currentConfig.flipMode.Count)];
        }
        else
        {
            // In sequence mode, turn k (counting from 1) uses flipMode[(k - 1) % Count]; with
            // flipCount 3 and modes [a,b], the turns use a, b, a.
            return (Game7MapFlipType)_currentConfig.flipMode[(_currentConfig.flipCount - flipCount) % _currentConfig.flipMode.Count];
        }
    }
}
