/*
 * Drives one round of the number-placement puzzle: it holds the model and panel, keeps the board
 * counters that the cells update, and answers the round lifecycle of SingleGameBase. InitGameModel
 * builds the model, InitGameDataAndPnl clears every cell and resets the counters, and
 * LoadRoundScene builds the next board and shows the matching digit buttons. Cells and ItemNode
 * call CheckClash after each change to mark repeated digits in groups, rows and columns, and cells
 * call RefreshGameResult, which ends the round once the board is full and every set holds each
 * digit. Game7RoundConfig reads the board size and given-digit count from JSON.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using LitJson;

/// <summary>
/// 数独（局的数据类）
/// </summary>
public class Game7Node : SingleGameBase
{
    //数据类
    public Game7Model game7DataModel;
    //游戏面板控制器
    public Game7GamePnl gamePnl;
    //存放左侧数字的Transform
    public Transform numsTf;
    public Sprite CloseDeleteImg, OpenDeleteImg;

    /// <summary>
    /// Selection shared with the cells: CurrentItem receives the next digit-button click, and
    /// LastItem being null tells the cells that nothing is selected yet; ItemNode clears both after
    /// placing.
    /// </summary>
    [HideInInspector]
    public Game7Item CurrentItem, LastItem;
    /// <summary>
    /// Raised by Game7Item.ChangRightCount for each correctly placed digit and lowered when such a
    /// digit is removed.
    /// </summary>
    [HideInInspector]
    public int RightCount;
    /// <summary>
    /// Number of filled cells, given ones included; RefreshGameResult compares it with palaceNum
    /// squared.
    /// </summary>
    public int inputCount;

    public bool IsPlayGame;
    private Coroutine currcoroutine;

    /// <summary>
    /// Recomputes all clash marks from scratch: every mark is cleared first, then groups, rows and
    /// columns mark their repeats, so a cell clashing in several sets is simply marked again.
    /// </summary>
    public void CheckClash()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        for (int i = 0; i < gamePnl.items.Count; i++)
        {
            gamePnl.items[i].ChangeClashStatu(false);
        }

        CheckClash(gamePnl.groupItems);
        CheckClash(gamePnl.rowItems);
        CheckClash(gamePnl.columnItems);
    }

    /// <summary>
    /// Expects keys 0 to palaceNum - 1 and looks for each digit from 1 to the list size; empty
    /// cells (inputNum 0) never match. A row holding 3, 5, 3 marks both cells holding 3.
    /// </summary>
    private void CheckClash(Dictionary<int, List<Game7Item>> itemlists)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(itemlists);
            return;
        }
        for (int i = 0; i < game7DataModel.currentConfig.palaceNum; i++)
        {
            List<Game7Item> lists = itemlists[i];
            for (int j = 1; j <= lists.Count; j++)
            {
                List<Game7Item> clashitems = lists.FindAll(item => { return item.inputNum == j; });

                if (clashitems != null && clashitems.Count > 1)
                {
                    clashitems.ForEach(item =>
                    {
                        item.ChangeClashStatu(true);
                    });
                }
            }
        }
    }

    /// <summary>
    /// 刷新局结果状态
    /// </summary>
    public void RefreshGameResult()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // Checks only a full board, e.g. 36 filled cells when palaceNum is 6; groups, rows and
        // columns are then tested in turn, stopping at the first failure.
        if (inputCount == game7DataModel.currentConfig.palaceNum * game7DataModel.currentConfig.palaceNum)
        {
            isTrue = GetItemsResult(gamePnl.groupItems);
            if (isTrue)
                isTrue = GetItemsResult(gamePnl.rowItems);

            if (isTrue)
                isTrue = GetItemsResult(gamePnl.columnItems);

            if (isTrue)
            {
                // Play stops before RightAction reports the solved board.
                IsPlayGame = false;
                RightAction();
            }
        }
    }

    /// <summary>
    /// A set of n cells passes when each digit 1 to n appears in it; with all n cells filled, this
    /// also rules out repeats. Returns false at the first missing digit, and reads keys 0 to Count
    /// - 1.
    /// </summary>
    private bool GetItemsResult(Dictionary<int, List<Game7Item>> itemLists)
    {
        if (CheckHotFixMethod())
        {
            return (bool)InvokeHotFix(itemLists);
        }
        bool isTrue = true;
        for (int i = 0; i < itemLists.Count; i++)
        {
            List<Game7Item> lists = itemLists[i];

            for (int j = 1; j <= lists.Count; j++)
            {
                isTrue = lists.FindIndex(item => { return item.inputNum == j; }) >= 0;
                if (!isTrue)
                {
                    return isTrue;
                }
            }
        }
        return isTrue;
    }

    /// <summary>
    /// Resets both counters and hides every cell before a new round.
    /// </summary>
    public override void InitGameDataAndPnl()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        inputCount = 0;
        RightCount = 0;
        for (int i = 0; i < gamePnl.items.Count; i++)
        {
            gamePnl.items[i].Clear();
        }
    }

   
    /// <summary>
    /// Builds a fresh model with an empty round config and exposes it as both game7DataModel and
    /// the base gameModel.
    /// </summary>
    public override void InitGameModel(int gameid, int level)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gameid, level);
            return;
        }
        game7DataModel = new Game7Model(new Game7RoundConfig(), this);
        gameModel = game7DataModel;
    }

    /// <summary>
    /// The round ends when the model's right count equals the config's target; isRoundSuccess is
    /// not consulted.
    /// </summary>
    public override bool IsRoundOver(bool isRoundSuccess)
    {
        Debug.Log(gameModel.curRoundRightCount+"   "+ game7DataModel.currentConfig.curRoundTargetCount);
        if (gameModel.curRoundRightCount == game7DataModel.currentConfig.curRoundTargetCount)
        {
            return true;
        }
        return false;
    }
    
    public override void LoadRoundScene()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // CreateMap counts every cell of the new board again.
        inputCount = 0;
        gamePnl.CreateGame(game7DataModel.currentConfig.palaceNum, game7DataModel.currentConfig.knownCount);
        // Hides all digit buttons, then shows the first palaceNum of them, e.g. children 0 to 5
        // for a 6-wide board.
        UIUtils.SetAllChildrenActive(numsTf, false);
        for (int i = 0; i < game7DataModel.currentConfig.palaceNum; i++)
        {
            numsTf.GetChild(i).gameObject.SetActive(true);
        }

    }

    public override void RoundStart()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
    }

    /// <summary>
    /// Entering slides the map in from x 1800 past -150 to 0 and enables play only when that
    /// finishes; leaving disables play first, slides out to -1800 and hides EnterAnim. The base
    /// call follows in both cases.
    /// </summary>
    public override void PlaySceneAnimation(bool isEnter, bool isRoundSuccess, UnityAction callback = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(isEnter, isRoundSuccess, callback);
            return;
        }
        if (isEnter)
        {
            AudioManager.Instance.PlayTempSound("GameEnter");
            //入场，地图动画
            gamePnl.PlayMapCa(new Vector2(1800, 0), new Vector2(-150, 0), Vector3.zero, () =>
            {
                gamePnl.IsPlay = true;
                
            });
        }
        else
        {
            gamePnl.IsPlay = false;
            AudioManager.Instance.PlayTempSound("GameEnter");
            //出场，地图动画
            gamePnl.PlayMapCa(Vector3.zero, new Vector2(150, 0), new Vector2(-1800, 0), () =>
            {
                gamePnl.EnterAnim.gameObject.SetActive(false);
            });
        }
        base.PlaySceneAnimation(isEnter, isRoundSuccess, callback);
    }

    public override void RoundOver()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        //单局游戏结束（也可以做通用接口）
    }

    /// <summary>
    /// Stopping the previous coroutine leaves at most one pending callback; when gamePnl.IsPlay is
    /// false nothing plays and callback is not called.
    /// </summary>
    public override void PlaySound(UnityAction callback = null)
    {
        if (currcoroutine != null)
            StopCoroutine(currcoroutine);
        if ( gamePnl.IsPlay)
        {
            AudioSource audioSource = AudioManager.Instance.PlayTempSound("Game7Help");
            currcoroutine = StartCoroutine(PlaySoundOrStop(audioSource.clip.length, callback));
        }
    }

    /// <summary>
    /// Waits for the clip's length before invoking callBack.
    /// </summary>
    IEnumerator PlaySoundOrStop(float time, UnityAction callBack)
    {
        yield return new WaitForSeconds(time);
        if (callBack != null)
        {
            callBack?.Invoke();
        }
    }

    //根据时间段
    public override int GetStarCount(float time, int rightCount = 0, int wrongCount = 0)
    {
        // Adds one star for each threshold the time is below, giving 1 to 3; with thresholds 60
        // and 30, a time of 40 earns 2.
        int starCount = 1;//初始1星
        if (time < gameModel.gameConfig.gameDataToStarConfig.timeToStar1)
        {
            starCount++;
        }

        if (time < gameModel.gameConfig.gameDataToStarConfig.timeToStar2)
        {
            starCount++;
        }

        return starCount;
    }

  

    /// <summary>
    /// Result of the latest RefreshGameResult check, carried across its three steps.
    /// </summary>
    private bool isTrue = true;
}

/// <summary>
/// Round settings from JSON: palaceNum is the board side and knownCount is passed to CreateGame.
/// </summary>
public class Game7RoundConfig : GameRoundConfig
{
    public int passId;
    public int palaceNum;
    public int knownCount;
    public int Isgroup;

    public override void DecodeJsonData(JsonData json, int roundId)
    {
        // Missing keys default to "0"; a non-numeric value makes int.Parse throw.
        passId = int.Parse(json.TryGetString("RoundId", "0"));
        palaceNum = int.Parse(json.TryGetString("PalaceCount", "0"));
        knownCount = int.Parse(json.TryGetString("KnownCount", "0"));
        Isgroup = int.Parse(json.TryGetString("IsGroup", "0"));
    }
}
