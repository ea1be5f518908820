/*
 * Drives the common header panel of a single game. Init shows or hides the score, target, wrong
 * count, progress bar and both timers by matching the game's top-setting table on mode and fail
 * switch. It then resets the timers, makes the countdown's end move to the next round or settle,
 * greys the trophies and fills in the data. RefreshTopData reads the current game's model each
 * time it is called, and Update redraws the countdown bar every frame. The timer helpers act only
 * on timers whose objects are active in the hierarchy, so they depend on Init having set
 * visibility first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.Events;
using LitJson;

/// <summary>
/// 通用的头部
/// </summary>
public class GameCommonPnl : HotFixBaseInheritMono
{
    [SerializeField] private SingleGameRootNode gameRootNode; // 单游戏的基类
    public GameObject btnMenu; // 菜单
    [SerializeField] private RadioButton btnSound; // 声音

    [SerializeField] private Text gameNameText; // 当前游戏名
    private GameCommonTop gameCommonTop;

    [SerializeField]private GameObject score; // 积分
    [SerializeField]private GameObject targetScore; // 目标积分
    [SerializeField]private GameObject wrongCount; // 错误次数
    [SerializeField]private GameObject progressBar; // 进度条
    [SerializeField]private GameObject countdownTimerGo; // 倒计时

    [SerializeField]private Text txtScore; // 积分
    [SerializeField]private Text txtTargetScore; // 目标积分
    [SerializeField] private Text txtWrongCount; // 错误次数
    [SerializeField] private Image imgProgressBar; // 进度条
    [SerializeField] private Image imgCountdownTimerBar; // 倒计时进度条

    [SerializeField] private Timer gameTimer; // 游戏中真正计时的计时器
    [SerializeField] private Timer countdownTimer; // 游戏中全局剩余时间的计时器

    public GameObject btnSoundOpen;
    public GameObject btnSoundClose;

    //大奖杯对象
    [SerializeField] List<GameObject> TophyLists;
    [SerializeField] Sprite SmallTophy, BigTophy,GrayTophy,GrayBigTophy;

    [SerializeField] List<Color> Colorlists;
    [SerializeField] Image BigTophyImg;
    // 数据模型
    private GameModelBase GameModel
    {
        get
        {
            if (gameRootNode.currentGame)
                return gameRootNode.currentGame.gameModel;
            return null;
        }
    }

    private void Start()
    {
        // Only the sound-open button and the menu button get click handlers here.
        UGUIEventListener.Get(btnSoundOpen).onClick = OpenSound;
        UGUIEventListener.Get(btnMenu).onClick = BackPress;
        
    }

    private void Update()
    {
        if (gameRootNode.currentGame)
            if (imgCountdownTimerBar.gameObject.activeInHierarchy)
            {
                // Fill is the countdown's current time over the configured game time, e.g. 30 of
                // 60 gives 0.5.
                imgCountdownTimerBar.fillAmount = countdownTimer.currentTime / gameRootNode.currentGame.gameModel.gameConfig.commonConfig.gameTime;
            }
    }

    private void BackPress(GameObject go)
    {
        EternalGameObject.Instance.GameBackPress();
    }
    /// <summary>
    /// Shows the close button while the help sound plays; the callback passed to PlaySound swaps
    /// back to the open button.
    /// </summary>
    private void OpenSound(GameObject go)
    {
        gameRootNode.currentGame.PlaySound(() =>
        {
            btnSoundClose.SetActive(false);
            btnSoundOpen.SetActive(true);
        });
        
        btnSoundClose.SetActive(true);
        btnSoundOpen.SetActive(false);
    }

    public void Init(int gameId, GameMode gameMode, bool failSwitch)
    {
        gameNameText.text = SingleGameManager.Instance.gameName;
        // Must run before the checks below, since they test activeInHierarchy, which
        // RefreshCommonTop has just set.
        RefreshCommonTop(gameId, gameMode, failSwitch);
        if(txtTargetScore.gameObject.activeInHierarchy)
            txtTargetScore.text = gameRootNode.currentGame.gameModel.gameConfig.commonConfig.targetScore.ToString();
        // Reset runs only on timers made active above, so a hidden timer keeps its old state.
        ResetTimer();
        countdownTimer.allLength = gameRootNode.currentGame.gameModel.gameConfig.commonConfig
            .gameTime;
        // When the countdown runs out, the round ends through NextRoundOrSettle(false, true).
        countdownTimer.endAction = () => { gameRootNode.NextRoundOrSettle(false, true); };
        //奖状刷新
        RefreshPregress() ;
        RefreshTopData();
    }

    /// <summary>
    /// Sets all three small trophies to Colorlists[3] and the grey sprite, and the big trophy to
    /// its grey sprite. This needs at least three trophy objects with three children each and four
    /// colours. Nothing else greys them again, so trophies stay lit until the next Init.
    /// </summary>
    void RefreshPregress()
    {
        TophyLists[0].transform.GetChild(1).GetComponent<Image>().color=Colorlists[3];
        TophyLists[0].transform.GetChild(2).GetComponent<Image>().sprite = GrayTophy;

        TophyLists[1].transform.GetChild(1).GetComponent<Image>().color = Colorlists[3];
        TophyLists[1].transform.GetChild(2).GetComponent<Image>().sprite = GrayTophy;

        TophyLists[2].transform.GetChild(1).GetComponent<Image>().color = Colorlists[3];
        TophyLists[2].transform.GetChild(2).GetComponent<Image>().sprite = GrayTophy;

        BigTophyImg.sprite= GrayBigTophy;
    }

    private void RefreshCommonTop(int gameId, GameMode gameMode, bool failSwitch)
    {
        // If no table row matches, every show flag stays false and all six header items are
        // hidden.
        gameCommonTop = new GameCommonTop(gameId, gameMode, failSwitch);
        gameTimer.gameObject.SetActive(gameCommonTop.showGameTimer);
        score.SetActive(gameCommonTop.showScore);
        targetScore.SetActive(gameCommonTop.showTargetScore);
        wrongCount.SetActive(gameCommonTop.showWrongCount);
        progressBar.SetActive(gameCommonTop.showProgressBar);
        countdownTimerGo.SetActive(gameCommonTop.showCountdownTimer);
    }

    public void RefreshTopData()
    {
        if (txtScore.gameObject.activeInHierarchy)
        {
            txtScore.text = GameModel.currentScore.ToString();
        }

        if (txtWrongCount.gameObject.activeInHierarchy)
        {
            txtWrongCount.text =
                $"{GameModel.allWrongCount}/{GameModel.gameConfig.commonConfig.maxWrongCount}";
        }

        // Score mode applies only with a positive target and a visible bar. Otherwise, even with
        // the bar hidden, the fill comes from round progress, e.g. 3 right of 4 target gives 0.75
        // and lights the first three trophies. The big trophy needs at least 1.
        if (GameModel.gameConfig.commonConfig.targetScore > 0 &&
            imgProgressBar.gameObject.activeInHierarchy)
        {
            imgProgressBar.fillAmount = GameModel.currentScore * 1f / GameModel.gameConfig.commonConfig.targetScore;
        }
        else
        {
            imgProgressBar.fillAmount = GameModel.curRoundRightCount * 1f /
                                        GameModel.gameConfig.roundConfig.curRoundTargetCount;
            if (imgProgressBar.fillAmount >= 0.25f)
            {
                TophyLists[0].transform.GetChild(1).GetComponent<Image>().color = Colorlists[0];
                TophyLists[0].transform.GetChild(2).GetComponent<Image>().sprite = SmallTophy;
            }
            if (imgProgressBar.fillAmount >= 0.5f)
            {
                TophyLists[1].transform.GetChild(1).GetComponent<Image>().color = Colorlists[1];
                TophyLists[1].transform.GetChild(2).GetComponent<Image>().sprite = SmallTophy;
            }
            if (imgProgressBar.fillAmount >= 0.75f)
            {
                TophyLists[2].transform.GetChild(1).GetComponent<Image>().color = Colorlists[2];
                TophyLists[2].transform.GetChild(2).GetComponent<Image>().sprite = SmallTophy;
            }
            if (imgProgressBar.fillAmount >= 1)
            {
                BigTophyImg.sprite = BigTophy;
            }
        }
    }


    /// <summary>
    /// Levels 1 to 3 play the help sound at once and show the close button until it ends; higher
    /// levels only show the open button.
    /// </summary>
    public void PlayHelpMusic(int Gamelevel)
    {
        if (Gamelevel <= 3)
        {
            gameRootNode.currentGame.PlaySound(() =>
            {
                btnSoundClose.SetActive(false);
                btnSoundOpen.SetActive(true);
            });
            btnSoundClose.SetActive(true);
            btnSoundOpen.SetActive(false);
        }
        else
        {
            btnSoundClose.SetActive(false);
            btnSoundOpen.SetActive(true);
        }
    }
    public void RefreshTop()
    {
        if (gameNameText != null)
        {
            gameNameText.text = SingleGameManager.Instance.gameName;
        }
    }

    /// <summary>
    /// 积分修改
    /// </summary>
    public void ChangeScore(int diffScore)
    {
        // Score never drops below zero, e.g. 3 with -5 becomes 0. The text is not refreshed here,
        // so RefreshTopData must follow.
        var score = gameRootNode.currentGame.gameModel.currentScore + diffScore;
        gameRootNode.currentGame.gameModel.currentScore = Mathf.Max(score, 0);
    }
    

    public Timer GetCurrentTimer()
    {
        // When both timers are active, the game timer wins.
        if (gameTimer.gameObject.activeInHierarchy) return gameTimer;
        if (countdownTimer.gameObject.activeInHierarchy) return countdownTimer;
        return null;
    }

    public void StartTimer()
    {
        if (gameTimer.gameObject.activeInHierarchy) gameTimer.StartTime();
        if (countdownTimer.gameObject.activeInHierarchy) countdownTimer.StartTime();
    }

    public void ResetTimer()
    {
        if (gameTimer.gameObject.activeInHierarchy)
        {
            gameTimer.ResetTimer();
        }

        if (countdownTimer.gameObject.activeInHierarchy)
        {
            countdownTimer.ResetTimer();
        }
    }

    public void StopTimer()
    {
        if (gameTimer.gameObject.activeInHierarchy) gameTimer.PauseTime();
        if (countdownTimer.gameObject.activeInHierarchy) countdownTimer.PauseTime();
    }


    public float GetCurrentTime()
    {
        if (gameTimer.gameObject.activeInHierarchy) return gameTimer.currentTime;
        if (countdownTimer.gameObject.activeInHierarchy) return countdownTimer.currentTime;
        // 0 when neither timer is shown.
        return 0;
    }

    /// <summary>
    /// 头部显示项的配置
    /// </summary>
    private class GameCommonTop
    {
        public bool showGameTimer; // 是否显示计时器
        public bool showScore; // 是否显示积分
        public bool showTargetScore; // 是否显示目标积分
        public bool showWrongCount; // 是否显示错误次数
        public bool showProgressBar; // 是否显示进度条
        public bool showCountdownTimer; // 是否显示倒计时

        public GameCommonTop(int gameId, GameMode gameMode, bool failSwitch)
        {
            // Takes the first row whose GameMode (-1 when absent) equals the mode and whose
            // FailSwitch equals failSwitch; later matching rows are ignored.
            JsonData topSettings =
                SingleGameManager.Instance.GetGameJsonDataByGameId($"Game{gameId}TopSetting", gameId);
            JsonData matchedSetting = null;
            for (int i = 0; i < topSettings.Count; i++)
            {
                JsonData setting = topSettings[i];
                if (setting.TryGetInt("GameMode", -1) == (int) gameMode &&
                    setting.TryGetBoolBy_1_0("FailSwitch") == failSwitch)
                {
                    matchedSetting = setting;
                    break;
                }
            }

            if (matchedSetting != null)
            {
                showGameTimer = matchedSetting.TryGetBoolBy_1_0("GameTimer");
                showScore = matchedSetting.TryGetBoolBy_1_0("Score");
                showTargetScore = matchedSetting.TryGetBoolBy_1_0("TargetScore");
                showWrongCount = matchedSetting.TryGetBoolBy_1_0("WrongCount");
                showProgressBar = matchedSetting.TryGetBoolBy_1_0("ProgressBar");
                showCountdownTimer = matchedSetting.TryGetBoolBy_1_0("CountdownTimer");
            }
        }
    }
}
