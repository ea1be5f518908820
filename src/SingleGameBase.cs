/*
 * Base for a single mini-game page. GameInit sets ids and theme, has the subclass build its model,
 * loads the game's language and audio JSON, sets up panels and starts background music. Right,
 * wrong and missed answers update the model's counters and are forwarded to gameRoot before
 * OperationResult runs. The class also decides round end and star counts from the model's config,
 * gives per-item scores from config dictionaries, and plays sounds described by the audio JSON. It
 * owns the sprite bundle it is handed.
 */
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using ThemeManagement;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class SingleGameBase : HotFixBaseInheritMono {

    public RectTransform main;

    /// <summary>
    /// The subclass assigns this in InitGameModel; every member that reads gameModel.gameConfig
    /// needs that to have happened.
    /// </summary>
    [System.NonSerialized]
    public GameModelBase gameModel;
    [System.NonSerialized]
    public SingleGameRootNode gameRoot;
    [System.NonSerialized]
    public int gameId;
    [System.NonSerialized]
    public int gameLevel;

    /// <summary>
    /// single 游戏自己的AB
    /// </summary>
    protected AssetBundle SpriteAB;
    /// <summary>
    /// Null until LoadResourceOrConfig runs; until then GetAudioConfig returns null and the sound
    /// methods play nothing.
    /// </summary>
    private JsonData _audioConfig;
    private JsonData _languageConfig;
    /// <summary>
    /// 初始化游戏UI面板，如角色面板和火箭面板
    /// </summary>
    public abstract void InitGameDataAndPnl();

    public abstract void InitGameModel(int gameId, int level);

    public abstract void LoadRoundScene();

    public abstract void RoundStart();

    public abstract void RoundOver();

    public abstract void PlaySound(UnityEngine.Events.UnityAction CallBack);

    /// <summary>
    /// 设置屏幕适配差异等UI相挂钩的属性
    /// </summary>
    public virtual void RefreshAdaptUI() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
    }

    private void OnDestroy() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        // Unload(true) also unloads the objects loaded from the bundle, so sprites taken from it
        // stop working once the page is destroyed. UnloadUnusedAssets then frees other assets that
        // nothing references.
        if (SpriteAB) {
            SpriteAB.Unload(true);
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 加载资源和配置文件
    /// </summary>
    private void LoadResourceOrConfig() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}

        // Config names are "Game", then the common config's game id, then a shared suffix, so this
        // needs gameModel and must run after InitGameModel.
        _languageConfig =
            SingleGameManager.Instance.GetGameJsonData("Game" + gameModel.gameConfig.commonConfig.gameId +
                                                       ConfigConstantUtils.LanguageConfig);
        _audioConfig =
            SingleGameManager.Instance.GetGameJsonData("Game" + gameModel.gameConfig.commonConfig.gameId +
                                                       ConfigConstantUtils.AudioConfig);
    }

    public void GameInit(int gameId, int level) {
        if (CheckHotFixMethod()) { InvokeHotFix(gameId, level);return;}
        // gameId and gameLevel are stored first because the model's constructor reads them.
        // PlayGameBgm comes last because it needs the audio config loaded just before.
        this.gameId = gameId;
        gameLevel = level;
        ApplyTheme();
        RefreshAdaptUI();
        // 加载数据
        InitGameModel(gameId, level);

        LoadResourceOrConfig();
        // 初始化Page场景UI
        InitGameDataAndPnl();

        // 初始化通用公共信息面板，如获奖面板
        gameRoot.RefreshGameCommonPnl(level);

        //播放关卡声音
        PlayGameBgm();
    }

    /// <summary>
    /// 皮肤改变
    /// </summary>
    private void ApplyTheme() {
        ThemeManagement.ConfigHandler handler = GetComponent<ThemeManagement.ConfigHandler>();
        // Without a ConfigHandler on this object the theme step does nothing.
        if (handler) {
            handler.ThemeIndex = ThemeIndex;
        }
    }

    protected virtual int ThemeIndex {
        get {
            return DefaultThemeIndex;
        }
    }
    private int DefaultThemeIndex {
        get { return 0; }
    }
    protected int RandomThemeIndex {
        get {
            ThemeManagement.ConfigHandler handler = GetComponent<ThemeManagement.ConfigHandler>();
            if (!handler) return 0;
            // Mathf.Max keeps the exclusive upper bound at least 1, so zero valid themes yields
            // index 0 instead of an empty range.
            return Random.Range(0, Mathf.Max(handler.ValidThemeCount, 1));
        }
    }

    public virtual void Close() {
    }

    /// <summary>
    /// 预留的游戏场景统一播放动画
    /// </summary>
    /// <param name="isEnter">是否为进入关卡动画</param>
    /// <param name="isRoundSuccess">关卡胜利or失败</param>
    /// <param name="callback">回调</param>
    public virtual void PlaySceneAnimation(bool isEnter, bool isRoundSuccess, UnityAction callback = null) {
        if (CheckHotFixMethod()) { InvokeHotFix(isEnter, isRoundSuccess, callback);return;}
        // The default has no animation and runs the callback at once.
        callback?.Invoke();
    }

    /// <summary>
    /// 点击关卡内部标志（需要获得分数）的正确选项
    /// </summary>
    /// <param name="resultCount">目标个数</param>
    public virtual void RightAction(int resultCount = 1, int targetItemId = -1) {
        if (CheckHotFixMethod()) { InvokeHotFix(resultCount, targetItemId);return;}
        // Both the game-wide and the round counts rise before gameRoot and OperationResult are
        // told, so an IsRoundOver check made after this sees the new count.
        gameModel.allRightCount += 1;
        gameModel.curRoundRightCount += 1;

        gameRoot.RightAction(resultCount, targetItemId);
        OperationResult();
    }

    /// <summary>
    /// 点击关卡内部标志（需要失去分数）的错误选项
    /// </summary>
    /// <param name="resultCount">目标个数</param>
    public virtual void WrongAction(int resultCount = 1, int targetItemId = -1) {
        if (CheckHotFixMethod()) { InvokeHotFix(resultCount, targetItemId);return;}
        // Wrong counts rise the same way; IsRoundOver's failure test reads the game-wide
        // allWrongCount, not the round count.
        gameModel.allWrongCount += 1;
        gameModel.curRoundWrongCount += 1;

        gameRoot.WrongAction(resultCount, targetItemId);
        OperationResult();
    }

    /// <summary>
    /// 点击关卡内部标志（需要获得分数)但没有点击的选项
    /// </summary>
    /// <param name="resultCount">目标个数</param>
    public virtual void MissingAction(int resultCount = 1, int targetItemId = -1) {
        if (CheckHotFixMethod()) { InvokeHotFix(resultCount, targetItemId);return;}
        // A miss changes no counter here; it is only forwarded and followed by OperationResult.
        gameRoot.MissAction(resultCount, targetItemId);
        OperationResult();
    }

    /// <summary>
    /// 每回合点击结果
    /// </summary>
    public virtual void OperationResult() {
    }

    /// <summary>
    /// 判断回合是否结束
    /// </summary>
    /// <param name="isRightAction">结果确认：isRight or isError</param>
    /// <returns></returns>
    public virtual bool IsRoundOver(bool isRightAction) {
        // For a right answer with failure disabled, the round ends on reaching a positive target
        // score or a positive round target. With failure enabled, only the round target counts. A
        // target of zero turns its test off.
        if (isRightAction) {

            //判断方式1：攒钻石关卡--可出错且无时间限制 OR 判断方式2：通关关卡
            if (!gameRoot.IsEnableFailure()) {
                bool isOverByScore = gameModel.gameConfig.commonConfig.targetScore > 0 &&
                                     gameModel.currentScore >= gameModel.gameConfig.commonConfig.targetScore;
                bool isOverByRoundTarget = gameModel.gameConfig.roundConfig.curRoundTargetCount > 0 &&
                                           gameModel.curRoundRightCount >=
                                           gameModel.gameConfig.roundConfig.curRoundTargetCount;
                return isOverByScore || isOverByRoundTarget;
            }

            //判断方式2：通关关卡
            return gameModel.gameConfig.roundConfig.curRoundTargetCount > 0 &&
                   gameModel.curRoundRightCount >= gameModel.gameConfig.roundConfig.curRoundTargetCount;
        }

        //判断方式3：失败关卡--可出错且无时间限制    
        bool isOverMaxWrongCount = gameModel.gameConfig.commonConfig.maxWrongCount >= 0 &&
                                   gameModel.allWrongCount > gameModel.gameConfig.commonConfig.maxWrongCount;
        // For a wrong answer, the round ends only when failure is enabled and allWrongCount
        // exceeds a non-negative maxWrongCount. With a limit of 3, the fourth wrong ends it; a
        // negative limit never does.
        return gameRoot.IsEnableFailure() && isOverMaxWrongCount;
    }
    /// <summary>
    /// 获取关卡星星数量
    /// </summary>
    /// <param name="time">时间</param>
    /// <param name="rightCount">正确数量</param>
    /// <param name="wrongCount">错误数量</param>
    /// <returns></returns>
    public virtual int GetStarCount(float time, int rightCount = 0, int wrongCount = 0) {
        // With failure enabled, stars come from score thresholds alone, and any score below
        // scoreToStar2 still gives 1.
        GameDataToStarConfig starConfig = gameModel.gameConfig.gameDataToStarConfig;
        int gain = 0;

        //不限时限错且分数赢星_跳转排名页
        if (gameRoot.IsEnableFailure()) {
            if (gameModel.currentScore >= starConfig.scoreToStar3) {
                gain = 3;
            } else if (gameModel.currentScore >= starConfig.scoreToStar2) {
                gain = 2;
            } else {
                gain = 1;
            }
        }
        //限时限错且分数赢星_结算赢得的星星
        else {

            // Example with timeToStar1 30, timeToStar2 60, errorToStar1 5 and errorToStar2 2: time
            // 25 with 1 wrong gives 3, and time 40 with 1 wrong gives 2. Time 40 with 3 wrongs,
            // time 70, or 6 wrongs each give 1.
            if (time <= starConfig.timeToStar1 && wrongCount <= starConfig.errorToStar2) {

                gain = 3;
            }
            else if ((time > starConfig.timeToStar1 && wrongCount > starConfig.errorToStar2) || time > starConfig.timeToStar2 || wrongCount > starConfig.errorToStar1) {

                gain = 1;
            }
            else {

                gain = 2;
            }
        }
        return gain;
    }

    public void SetSpriteAB(AssetBundle assetBundle) {
        // The page takes over the bundle, and OnDestroy unloads it together with its objects.
        SpriteAB = assetBundle;
    }

    public AssetBundle GetSpriteAB() {
        return SpriteAB;
    }

    public Sprite GetSpriteByDefaultAB(string spriteName) {
        // Sprites are looked up in the bundle set through SetSpriteAB.
        return BundleManager.Instance.GetSprite(spriteName, SpriteAB);
    }

    public JsonData GetJsonData(string jsonName) {
        // The path passed in is built from this GameObject's name, so renaming the object changes
        // where the JSON is looked up.
        return BundleManager.Instance.GetCommonJsonData(jsonName, "Game/SingleGame/" + this.name);
    }


    /// <summary>
    ///获得点击正确目标所加积分 
    /// </summary>
    /// <param name="resultCount">总共点击次数</param>
    /// <returns>总积分</returns>
    public virtual int GetCurrentScoreDiffByRight(int resultCount, int targetItemId) {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix(resultCount, targetItemId);}
        // Example: 3 targets worth 5 each give 15; an id missing from the dictionary logs an error
        // and scores 0.
        return resultCount * GetRightActionScore(targetItemId);
    }

    public virtual int GetRightActionScore(int itemId) {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix(itemId);}
        Dictionary<int, int> clickRightScoreDic = gameModel.gameConfig.commonConfig.clickRightScoreDic;
        if (clickRightScoreDic.ContainsKey(itemId)) {
            return clickRightScoreDic[itemId];
        }
        LogUtils.LogError("错误的加分目标ID：" + itemId);
        return 0;
    }

    /// <summary>
    ///获得点击错误目标所减积分 
    /// </summary>
    /// <param name="resultCount">总共点击次数</param>
    /// <returns>总积分</returns>
    public virtual int GetCurrentScoreDiffByWrong(int resultCount, int targetItemId) {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix(resultCount, targetItemId);}
        // Wrong answers follow the same rule, reading from clickWrongScoreDic.
        return resultCount * GetWrongActionScore(targetItemId);
    }

    public virtual int GetWrongActionScore(int itemId) {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix(itemId);}
        Dictionary<int, int> clickWrongScoreDic = gameModel.gameConfig.commonConfig.clickWrongScoreDic;
        if (clickWrongScoreDic.ContainsKey(itemId)) {
            return clickWrongScoreDic[itemId];
        }

        LogUtils.LogError("错误的减分目标ID：" + itemId);
        return 0;
    }

    #region Audio

    private void PlayGameBgm() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        // Music starts only when the "bgm" entry exists and names both an asset and an audio clip;
        // otherwise the method returns without playing.
        var audioConfig = GetAudioConfig("bgm");
        if (audioConfig != null) {
            string assetName = audioConfig.TryGetString("AssetName");
            if (string.IsNullOrEmpty(assetName)) {
                return;
            }

            string audioName = audioConfig.TryGetString("AudioName");
            if (string.IsNullOrEmpty(audioName)) {
                return;
            }
            AudioManager.Instance.PlayMusic(audioName, assetName);
        }
    }

    public AudioSource PlayTempSound(string soundTag) {
        if (CheckHotFixMethod()) { return (AudioSource)InvokeHotFix(soundTag);}
        var audioConfig = GetAudioConfig(soundTag);
        // All five fields must be present and non-empty, or nothing plays and null is returned.
        if (audioConfig != null) {
            string assetName = audioConfig.TryGetString("AssetName");
            if (string.IsNullOrEmpty(assetName)) {
                return null;
            }

            string audioName = audioConfig.TryGetString("AudioName");
            if (string.IsNullOrEmpty(audioName)) {
                return null;
            }

            //loop
            string isLoop = audioConfig.TryGetString("isLoop");
            if (string.IsNullOrEmpty(isLoop)) {
                return null;
            }

            string pitch = audioConfig.TryGetString("pitch");
            if (string.IsNullOrEmpty(pitch)) {
                return null;
            }

            string playTime = audioConfig.TryGetString("playTime");
            if (string.IsNullOrEmpty(playTime)) {
                return null;
            }

            //isLoop == 0 不循环，isLoop == 1 ，循环
            bool loop = isLoop == "0" ? false : true;
            // Invariant culture makes "1.5" parse the same way on every device locale; a
            // non-numeric value throws.
            float pitchValue = float.Parse(pitch, CultureInfo.InvariantCulture);
            float playTimeValue = float.Parse(playTime, CultureInfo.InvariantCulture);
            return AudioManager.Instance.PlayTempSound(audioName, assetName, loop, pitchValue, playTimeValue);
        }
        else {
            return null;
        }
    }

    public JsonData GetAudioConfig(string configTag) {
        if (CheckHotFixMethod()) { return (JsonData)InvokeHotFix(configTag);}
        JsonData returnConfig = null;
        if (_audioConfig != null) {
            // Passes configTag and the "AudioTag" field name to MiscUtils.MathJsonByIndex; null
            // comes back when no audio config is loaded.
            returnConfig = MiscUtils.MathJsonByIndex(_audioConfig, configTag, "AudioTag");
        }
        return returnConfig;
    }

    public void StopSound() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        // Stops both the background music and every temporary sound.
        AudioManager.Instance.StopMusic();
        AudioManager.Instance.ClearAllTempAudio();
    }
    #endregion
}
