using LitJson;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// <para> 脚本放置在游戏主场景中 </para>
/// <para> 游戏中进行场景切换不进行销毁，利用init保证各个子场景重新进入时初始化 </para>
/// <para> 在本用户所有游戏记录场景结束时销毁该脚本以及脚本下所有子物体 </para>
/// </summary>
public class SingleGameManager : HotFixBaseInheritMono
{

    #region 单例
    private static SingleGameManager _instance;
    /// <summary> 主场景脚本 </summary>
    public SingleGameRootNode singleGameRootNode;
    /// <summary> 单个游戏场景 </summary>
    public SingleGameBase currentGame;
    /// <summary> 游戏显示资源ab包 </summary>
    public AssetBundle gameDisPlay;
    /// <summary> 游戏通用资源ab包 </summary>
    public AssetBundle gameCommon;
    /// <summary> 游戏模式 </summary>
    public GameMode gameMode = GameMode.GAME_MODE_FREE;
    /// <summary> 游戏名称　</summary>
    public string gameName;
    /// <summary> 游戏ID </summary>
    public int gameId;
    /// <summary> 当前游戏等级/关卡 </summary>
    public int level;
    /// <summary> 游戏记录ID </summary>
    public long gameRecordId;

    public static SingleGameManager Instance
    {
        get
        {
            // The manager is created on first access and survives scene loads. Init runs once per
            // created instance.
            if (_instance == null)
            {
                GameObject singleGameManager = new GameObject();
                _instance = singleGameManager.AddComponent<SingleGameManager>();
                singleGameManager.name = _instance.GetType().ToString();
                DontDestroyOnLoad(singleGameManager);
                _instance.Init();
            }
            return _instance;
        }
    }
    #endregion

    private void Init()
    {
        if (CheckHotFixMethod()){
            InvokeHotFix(null);
            return;
        }
    }
    /// <summary>
    /// 获取游戏数据
    /// </summary>
    /// <param name="jsonName">游戏代码</param>
    public JsonData GetGameJsonData(string jsonName)
    {
        // Returns null when no game is loaded.
        if (currentGame)
        {
            return currentGame.GetJsonData(jsonName);
        }
        return null;
    }

    /// <summary>
    /// 通过游戏ID获取游戏数据
    /// </summary>
    /// <param name="jsonName">文件名</param>
    /// <param name="gameId">游戏id</param>
    /// <returns></returns>
    public JsonData GetGameJsonDataByGameId(string jsonName, int gameId)
    {
        // Same bundle path pattern as the game prefab, "Game/SingleGame/SingleGame{id}".
        return BundleManager.Instance.GetCommonJsonData(jsonName, string.Format("Game/SingleGame/SingleGame{0}", gameId));
    }

    /// <summary> 单机游戏退出 </summary>
    /// <param name="isSendGameExit"> 是否发送游戏会话记录 </param>
    public void GameExit(bool isSendGameExit = true)
    {
        if (CheckHotFixMethod()){
            InvokeHotFix(new object[] { isSendGameExit });
            return;
        }

        // The root node closes only when both references are set. The teaching object below is
        // destroyed either way.
        if (singleGameRootNode && currentGame)
        {
            singleGameRootNode.currentGame.StopSound();        // 停止游戏声音

            singleGameRootNode.Close();
        }

        //销毁教学动画
        if (SingleGameRootNode.CurrentTeachStep != null)
            DestroyImmediate(SingleGameRootNode.CurrentTeachStep);
    }

    /// <summary> 游戏重置 </summary>
    public void GameReset()
    {
        if (CheckHotFixMethod()){
            InvokeHotFix(null);
            return;
        }
        if (singleGameRootNode && currentGame)
        {
            singleGameRootNode.GameReset();
        }
    }

    /// <summary> 进入其他场景 清空数据 </summary>
    public void Clear()
    {
        if (CheckHotFixMethod()){
            InvokeHotFix(null);
            return;
        }
        singleGameRootNode = null;
        currentGame = null;
        if (gameCommon)
        {
            // Unload(true) also unloads objects already loaded from this bundle.
            gameCommon.Unload(true);
        }
    }

    /// <summary> 是否为教学 </summary>
    /// <param name="gameId"> 游戏id </param>
    /// <param name="level"> 当前游戏等级 </param>
    /// <returns></returns>
    public bool IsTeach(int gameId, int level)
    {
        // Reads "Game{id}_1Config", finds the row whose "Level" equals level as text, and reads
        // its "Teach" flag.
        return MiscUtils.MathJsonByIndex(GetGameJsonDataByGameId("Game" + gameId + "_1Config", gameId),
            level.ToString(), "Level").TryGetBoolBy_1_0("Teach");
    }

    private void OnDestroy()
    {
        // Clearing the static reference makes the next Instance access build a new manager.
        _instance = null;
        if (gameDisPlay)
        {
            gameDisPlay.Unload(true);
        }

        if (gameCommon)
        {
            gameCommon.Unload(true);
        }
    }
}
