/*
 * Runs one single-player game session on a floating UI node. The static LoadGame tears down any
 * previous teaching step or game, records the game's id and name on SingleGameManager, stops
 * audio, and calls CreateGame, which loads either a teaching prefab or a game prefab. A game then
 * loops through rounds: GameStart, then GameRoundStart, an entry animation, and the GamePlaying
 * state, during which RightAction and WrongAction change the score and may end the round. A round
 * end goes through GameRoundOver and NextRoundOrSettle to an exit animation, then to either the
 * next round or OpenSettle, which hands a result JSON to EternalGameObject. curGameState gates
 * every input handler, and most methods first hand their whole body and arguments to a hot-fix
 * implementation when CheckHotFixMethod returns true.
 */
using System;
using LitJson;
using UnityEngine;
using UnityEngine.UI;


public class SingleGameRootNode : Node
{
    [HideInInspector]
    public SingleGameBase currentGame;              // 当前加载的游戏实例

    public Transform gamePnl;                       // 游戏主体内容面板(游戏界面实例化出来的位置)

    public GameCommonPnl gameCommonPnl;             // 游戏通用页面控制类, 用于控制顶部称赞, 底部菜单, 轮次提示, 开始游戏按钮, 结算界面

    [HideInInspector]
    public SingleGameStatu curGameState;

    [HideInInspector]
    public int maxLevel;                            // 当前游戏最大关卡数

    /// <summary>
    /// Static, so it outlives any one node instance; LoadGame and SingleGameManager.GameExit both
    /// destroy whatever it holds.
    /// </summary>
    [HideInInspector]
    public static GameObject CurrentTeachStep;      // 当前教学关卡，需先于游戏关卡被声明，否则游戏关卡隐藏的时候会卡顿

    private int level;

    /// <summary>
    /// Holds the settlement payload from the most recent OpenSettle call; a new object replaces it
    /// on each settle.
    /// </summary>
    private JsonData json;
    /// <summary>
    /// 适配UI
    /// </summary>
    public override void UIAdapt() { }

    /// <summary>
    /// 加载游戏
    /// </summary>
    /// <param name="gameId">游戏ID</param>
    /// <param name="level">游戏关卡等级</param>
    /// <param name="maxLevel">游戏最大关卡数</param>
    public static void LoadGame(int gameId, int level, int maxLevel)
    {
        // 销毁当前存在的教学内容
        if (CurrentTeachStep != null)
        {
            CurrentTeachStep.SetActive(false);      // 先隐藏
            // DestroyImmediate removes the old teaching object in this frame, so it never coexists
            // with the one CreateGame may load next.
            DestroyImmediate(CurrentTeachStep);     // 强制销毁
        }

        // 打开游戏父节点
        SingleGameRootNode singleGameRootNode = NodeManager.OpenFloatNode<SingleGameRootNode>("UIResources/Node");

        // 上一次加载过游戏在结束之后再进入游戏
        if (singleGameRootNode.currentGame)
        {
            singleGameRootNode.currentGame.Close();                     // 销毁上一个游戏中会动态生成一些图片之类的资源，确保在卸载ab包的时候正常。
            // The immediate destroy matters because LoadSingleGamePrefab searches gamePnl children
            // in the same frame; a deferred Destroy would let it find and reuse the dying
            // instance.
            DestroyImmediate(singleGameRootNode.currentGame.gameObject);
        }

        // Registered before CreateGame so SingleGameManager.GameExit and GameReset can reach this
        // node even if game creation fails.
        SingleGameManager.Instance.singleGameRootNode = singleGameRootNode;

        string gameName = "";
        // Ids without a named case, including 3, 4 and 5, leave gameName as the empty string it
        // started with.
        switch (gameId)
        {
            case 2:
                gameName = "分门别类";
                break;
            case 6:
                gameName = "积少成多";
                break;
            case 7:
                gameName = "动物数独";
                break;
            case 11:
                gameName = "舒尔特表";
                break;
            case 1:
                gameName = "独一无二";
                break;
            case 22:
                gameName = "小兔快跑";
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
        }

        SingleGameManager.Instance.gameName = gameName;
        SingleGameManager.Instance.gameId = gameId;

        AudioManager.Instance.StopMusic();
        AudioManager.Instance.ClearAllTempAudio();

        // 创建当前游戏
        singleGameRootNode.CreateGame(gameId, level, maxLevel, gameName);
    }

    /// <summary>
    /// 创建游戏
    /// </summary>
    /// <param name="gameId"></param>
    /// <param name="level"></param>
    /// <param name="maxlevel"></param>
    public void CreateGame(int gameId, int level, int maxlevel, string gameName)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { gameId, level, maxlevel, gameName });
            return;
        }

        this.level = level;
        // Re-enabled here because OpenSettle disables the menu button at the end of the previous
        // game.
        gameCommonPnl.btnMenu.GetComponent<Button>().interactable = true;

        maxLevel = maxlevel;

        // 如果是教学关卡
        if (SingleGameManager.Instance.IsTeach(gameId, level))
        {
            // A teaching level hides the common panel and returns early, so currentGame is not set
            // and no round flow starts.
            gameCommonPnl.gameObject.SetActive(false);
            CurrentTeachStep = LoadGameTeachingPrefab(gameId);      // 加载教学关卡预制体
            return;
        }

        currentGame = LoadSingleGamePrefab(gameId);                 // 加载游戏预制体

        if (currentGame)
        {
            gameCommonPnl.gameObject.SetActive(true);

            SingleGameManager.Instance.currentGame = currentGame;

            currentGame.transform.SetAsFirstSibling();              // 显示在最下方

            currentGame.GameInit(gameId, level);                    // 游戏初始化

            // 延迟加载游戏面板，使顶部按钮的位置正确，用于播放字幕效果
            UIUtils.DelayExecuteAction(0.05f, () =>
            {
                GameStart(gameId, level);
            });
        }
        else
        {
            // With no game component, the node closes and the player gets a missing-resource tip
            // instead of an empty panel.
            Close();
            TipManager.Instance.OpenTip(TipType.SimpleTip, "资源丢失，游戏加载失败！");
        }
    }

    /// <summary>
    /// 加载单个游戏预制体
    /// </summary>
    /// <param name="gameId">游戏Id</param>
    private SingleGameBase LoadSingleGamePrefab(int gameId)
    {
        if (CheckHotFixMethod())
        {
            return (SingleGameBase)InvokeHotFix(new object[] { gameId });
        }

        //检查当前游戏实例是否存在，未被销毁，且id相同，直接返回实例
        SingleGameBase singleGameBase = gamePnl.GetComponentInChildren<SingleGameBase>(true);
        // Reuses a child game (inactive ones included) only when its configured gameId matches;
        // any other id falls through to a fresh load.
        if (singleGameBase && singleGameBase.gameModel.gameConfig.commonConfig.gameId == gameId)
        {
            return singleGameBase;
        }

        string resPath = "Game/SingleGame/SingleGame" + gameId;
        // For gameId 6 this asks the bundle manager for asset "SingleGame6" under
        // "Game/SingleGame/SingleGame6/Prefab".
        var prefab = BundleManager.Instance.GetGameObject("SingleGame" + gameId, resPath + "/Prefab");

        // 加载游戏prefab
        if (prefab)
        {
            FrameworkNecessaryUtils.AttachAndReset(prefab, gamePnl);

            // 找到预制体上的游戏基类组件
            SingleGameBase singleGame = prefab.GetComponent<SingleGameBase>();

            if (singleGame)
            {
                // Gives the game a reference back to this node.
                singleGame.gameRoot = this;

                singleGame.transform.SetParent(gamePnl);

                return singleGame;
            }
            else{

                // The loaded object stays under gamePnl, but null is returned, so CreateGame takes
                // its failure branch.
                LogUtils.Log("找不到预制体上包含的SingleGameBase组件: " + singleGame);
            }
        }

        return null;
    }

    /// <summary>
    /// 加载教学界面
    /// </summary>
    /// <param name="gameId"></param>
    private GameObject LoadGameTeachingPrefab(int gameId)
    {
        if (CheckHotFixMethod())
        {
            return (GameObject)InvokeHotFix(new object[] { gameId });
        }

        string gameIdStr = "Game" + gameId;
        // For gameId 6 this loads "Game6Teaching" from "Prefab/GameTeaching/Game6".
        var teachTip = BundleManager.Instance.GetGameObject(gameIdStr + "Teaching", "Prefab/GameTeaching/" + gameIdStr);
        if (teachTip)
        {
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position.
            teachTip.transform.SetParent(gamePnl.transform, false);
            return teachTip;
        }

        LogUtils.Log("找不到目标ID的教学关卡预制体: " + gameId);
        return null;
    }

    /// <summary>
    /// 游戏开始
    /// </summary>
    private void GameStart(int gameId, int level)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { gameId, level });
            return;
        }

        // The failSwitch from the game's common config tells the panel whether failure mode
        // applies.
        gameCommonPnl.Init(gameId, SingleGameManager.Instance.gameMode, this.currentGame.gameModel.gameConfig.commonConfig.failSwitch);
        GameRoundStart();
    }

    /// <summary>
    /// 游戏重置 播放新游戏
    /// </summary>
    public void GameReset()
    {
        // Goes through the full LoadGame path with the same id and level, so the current game is
        // closed and destroyed and a fresh instance is loaded rather than reused.
        LoadGame(this.currentGame.gameId, this.currentGame.gameLevel, this.maxLevel);
    }

    #region 游戏流程

    /// <summary>
    /// 游戏轮次开始
    /// </summary>
    private void GameRoundStart(bool isRoundSuccess = false)
    {
        LogUtils.Log("游戏流程/状态变化：GameRoundStart");

        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { isRoundSuccess });
            return;
        }

        currentGame.LoadRoundScene();

        // Per-round counters are cleared before the entry animation, so counts never carry over
        // between rounds.
        currentGame.gameModel.curRoundRightCount = 0;
        currentGame.gameModel.curRoundWrongCount = 0;

        // 开场动画
        PlaySceneAnimation(true, isRoundSuccess, () =>
        {
            // Inside the callback the order is fixed: start the timer, switch to GamePlaying so
            // input is accepted, start the round, and play the help audio 0.5 seconds later.
            gameCommonPnl.StartTimer();              // 计时器开始计时

            SetGameStatu(SingleGameStatu.GamePlaying); // 设置为游戏活动状态
            currentGame.RoundStart();
            UIUtils.DelayExecuteAction(0.5f, () =>
            {
                gameCommonPnl.PlayHelpMusic(currentGame.gameLevel); //播放操作提示音效
            });
        });
    }

    /// <summary>
    /// 游戏轮次是否结束
    /// </summary>
    /// <param name="isRoundSuccess">轮次是否因达到目标达成轮次胜利</param>
    /// <param name="timeEnd">是否由游戏时间结束触发</param>
    public void GameRoundOver(bool isRoundSuccess, bool timeEnd = false)
    {
        LogUtils.Log("游戏流程/状态变化：GameRoundOver");

        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { isRoundSuccess, timeEnd });
            return;
        }

        // While an animation is playing the state is GameAnimationPlaying, so repeated round-over
        // calls during an exit animation are ignored.
        if (curGameState != SingleGameStatu.GamePlaying)
        {
            return;
        }

        if (isRoundSuccess)
        {
            // A successful round is counted before the time-up check, so it still counts when time
            // also ran out.
            currentGame.gameModel.rightRoundCount++;
        }

        if (timeEnd)        // 如果是时间到，直接进入结算界面
        {
            // Time-up always settles and passes false as round success to the exit animation.
            NextRoundOrSettle(false, true);
        }
        else                // 如果不是时间到, 要判断是否当前游戏是否结束
        {
            // Round indices start at zero. With allRoundNum 3, index 2 gives 2 >= 2, which ends
            // the game; index 1 starts another round.
            bool isGameOver = currentGame.gameModel.currentRoundIndex >= currentGame.gameModel.gameConfig.commonConfig.allRoundNum - 1;
            NextRoundOrSettle(isRoundSuccess, isGameOver);
        }
    }

    /// <summary>
    /// 下一轮次或游戏结束
    /// </summary>
    public void NextRoundOrSettle(bool isRoundSuccess, bool isGameOver)
    {
        LogUtils.Log("游戏流程/状态变化：NextRoundOrSettle");

        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { isRoundSuccess, isGameOver });
            return;
        }

        // 游戏结束
        if (isGameOver)
        {
            // 计算最后积分
            CaculateGameFinalScore();

            gameCommonPnl.StopTimer();

            PlaySceneAnimation(false, isRoundSuccess, () =>
            {
                SetGameStatu(SingleGameStatu.GameRoundOver);  // 这里设置状态后无法直接接收轮次结束了
                currentGame.RoundOver();
                OpenSettle();
            });
        }
        // 下一轮
        else
        {
            // The next round's config is fetched now, but it is applied only in the callback after
            // RoundOver, so the finishing round's data stays intact during its exit animation.
            GameRoundConfig nextConfig = currentGame.gameModel.GetNextRoundConfig();

            PlaySceneAnimation(false, isRoundSuccess, () =>
            {
                SetGameStatu(SingleGameStatu.GameRoundOver);  // 这里设置状态后无法直接接收轮次结束了
                currentGame.RoundOver();
                currentGame.gameModel.RefreshRoundData(nextConfig);
                GameRoundStart(isRoundSuccess);
            });
        }
        // This runs at once, not after the animation callbacks above, so the top bar updates while
        // the exit animation plays.
        gameCommonPnl.RefreshTop();      // 刷新顶部控制面板
    }

    /// <summary>
    /// 打开结算界面
    /// </summary>
    private void OpenSettle()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        json = new JsonData();
        json["gameId"] = currentGame.gameId;
        json["gameLevel"] = currentGame.gameLevel;
        // The time is rounded to two decimals (12.3456 becomes 12.35), but starcount below is
        // computed from the unrounded time.
        json["timer"] = (float)Math.Round(gameCommonPnl.GetCurrentTime(), 2);
        json["rightcount"] = currentGame.gameModel.allRightCount;
        json["wrongcount"] = currentGame.gameModel.allWrongCount;
        json["maxLevel"] = maxLevel;
        json["starcount"] = currentGame.GetStarCount(gameCommonPnl.GetCurrentTime(), currentGame.gameModel.allRightCount, currentGame.gameModel.allWrongCount);

        // Disabled during settlement; the next CreateGame enables it again.
        gameCommonPnl.btnMenu.GetComponent<Button>().interactable = false;
        currentGame.StopSound();

        EternalGameObject.Instance.GameSettleCallback(json);
    }

    /// <summary>
    /// 播放场景动画
    /// </summary>
    /// <param name="isEnter">场景是否进入</param>
    /// <param name="isRoundSuccess">当前回合是否成功</param>
    public void PlaySceneAnimation(bool isEnter, bool isRoundSuccess, UnityEngine.Events.UnityAction callback = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { isEnter, isRoundSuccess, callback });
            return;
        }

        // 开场动画期间不可点击
        SetGameStatu(SingleGameStatu.GameAnimationPlaying);

        currentGame.PlaySceneAnimation(isEnter, isRoundSuccess, callback);
    }

    #endregion

    /// <summary>
    /// 游戏状态转换
    /// </summary>
    /// <param name="gameStatu">改变的状态</param>
    public void SetGameStatu(SingleGameStatu gameStatu)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { gameStatu });
            return;
        }

        curGameState = gameStatu;
    }

    #region 根据行为调用对应方法

    /// <summary> 正确行为发生 </summary>
    /// <param name="resultCount"> 当前玩家输入数量 </param>
    /// <param name="targetItemId"> 游戏数据中目标行为id </param>
    public void RightAction(int resultCount, int targetItemId)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { resultCount, targetItemId });
            return;
        }

        // Input counts only in GamePlaying; clicks during animations or after round over are
        // dropped.
        if (curGameState != SingleGameStatu.GamePlaying)
        {
            return;
        }

        gameCommonPnl.ChangeScore(currentGame.GetCurrentScoreDiffByRight(resultCount, targetItemId));
        gameCommonPnl.RefreshTopData();

        // The game decides whether the round is over; true marks the round as a success for
        // GameRoundOver.
        if (currentGame.IsRoundOver(true))      // 如果轮次结束
        {
            GameRoundOver(true);
        }
    }

    /// <summary> 犯错行为发生 </summary>
    /// <param name="resultCount"> 当前玩家输入数量 </param>
    /// <param name="targetItemId"> 游戏数据中目标行为id </param>
    public void WrongAction(int resultCount, int targetItemId)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { resultCount, targetItemId });
            return;
        }

        if (curGameState != SingleGameStatu.GamePlaying)
        {
            return;
        }

        // The wrong-answer difference is negated here, so a returned 5 changes the score by -5.
        gameCommonPnl.ChangeScore(-currentGame.GetCurrentScoreDiffByWrong(resultCount, targetItemId));
        gameCommonPnl.RefreshTopData();

        if (currentGame.IsRoundOver(false))     // 如果轮次结束
        {
            GameRoundOver(false);
        }
    }

    /// <summary> 未响应行为 </summary>
    /// <param name="resultCount"> 当前玩家输入数量 </param>
    /// <param name="targetItemId"> 游戏数据中目标行为id </param>
    public void MissAction(int resultCount, int targetItemId)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(new object[] { resultCount, targetItemId });
            return;
        }

        if (curGameState != SingleGameStatu.GamePlaying)
        {
            return;
        }
    }

    /// <summary>
    /// 对剩余时间进行换算,得到剩于时间分数
    /// </summary>
    private void CaculateGameFinalScore()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Both adjustments are added to currentScore only when failure mode is on; otherwise the
        // final score is left unchanged.
        if (IsEnableFailure())
        {
            //剩余时间加分
            currentGame.gameModel.currentScore += currentGame.gameModel.GetSurplusTimeScore();
            //犯错分减去
            currentGame.gameModel.currentScore += currentGame.gameModel.GetSurplusErrorScore();
        }
    }

    /// <summary> 刷新游戏公共组件 </summary>
    /// <param name="level"> 当前关卡 </param>
    public void RefreshGameCommonPnl(int level)
    {
    }

    #endregion

    /// <summary> 游戏是否启用失败机制模式 </summary>
    public bool IsEnableFailure()
    {
        if (CheckHotFixMethod())
        {
            return (bool)InvokeHotFix(null);
        }

        // Reads the failure switch from the running game's config, so currentGame must be set
        // before this is called.
        return currentGame.gameModel.gameConfig.commonConfig.failSwitch;
    }
}
