/*
 * Floating node that hosts a teaching prefab, tracked by the static gameTeachingNode between
 * OpenGameTeaching and Close. Opening stores the game id, replay flag and teaching type. It then
 * loads a prefab from the GameTeaching bundle, named from those values, and parents it as the
 * first child of GameTeachNode, skipping the load if such a child already exists.
 * CloseGameTeaching decides from the stored type and flag whether the node really closes.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 游戏教学界面
/// </summary>
public class GameTeachingNode : Node
{
    /// <summary>
    /// Set by OpenGameTeaching and cleared in Close; CloseGameTeaching does nothing while it is
    /// null.
    /// </summary>
    public static GameTeachingNode gameTeachingNode = null;

    private string teachName = "";

    /// <summary>
    /// 教学类型
    /// </summary>
    public GameTeachingTypeEnum gameTeachingType;

    public GameObject GameTeachNode;
    private bool isOverPlayGame;
    public int gameId;

    public override void Open()
    {
        base.Open();
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        
        StartCoroutine(SetFullScreen());
    }

    IEnumerator SetFullScreen()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            yield break;
        }
        yield return WaitForUtils.WaitForSecond(0.5f);
    }
    
    /// <summary>
    /// 打开游戏教学节点
    /// </summary>
    /// <param name="_gameID">当前游戏id</param>
    /// <param name="_isOverPlayGame">是否直接重来游戏(不显示教学页面)</param>
    public static void OpenGameTeaching(int _gameID, bool _isOverPlayGame = false,GameTeachingTypeEnum teachingType= GameTeachingTypeEnum.Normal)
    {
        if (CheckHotFixStaticMethod())
        {
            InvokeStaticHotFix(_gameID, _isOverPlayGame, teachingType);
            return;
        }
        gameTeachingNode = NodeManager.OpenFloatNode<GameTeachingNode>("UIResources/Node");
        gameTeachingNode.gameId = _gameID;
        // All three fields are set before LoadGameTeaching, which reads gameTeachingType to build
        // the prefab name.
        gameTeachingNode.isOverPlayGame = _isOverPlayGame;
        gameTeachingNode.gameTeachingType = teachingType;
        gameTeachingNode.LoadGameTeaching(_gameID);
    }

    public static void CloseGameTeaching(bool isFinishTraching = true)
    {
        if (CheckHotFixStaticMethod())
        {
            InvokeStaticHotFix(isFinishTraching);
            return;
        }

        if (gameTeachingNode == null)
        {
            return;
        }

        // The Normal type with the replay flag set leaves the node open, and any other type always
        // closes it. isFinishTraching reaches only the hot-fix path.
        if (gameTeachingNode.gameTeachingType == GameTeachingTypeEnum.Normal)
        {
            if (!gameTeachingNode.isOverPlayGame)
            {
                if (gameTeachingNode != null)
                    gameTeachingNode.Close();
            }
        }
        else
        {
            if (gameTeachingNode != null)
                gameTeachingNode.Close();
        }
    }

    private void LoadGameTeaching(int gameID)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gameID);
            return;
        }
        teachName = gameID.ToString();
        string teachType = gameTeachingType == GameTeachingTypeEnum.Normal ? "" : gameTeachingType.ToString(); //添加挑战模式
        // Normal game 7 gives Game7Teaching, and any other type T gives GameT7Teaching.
        string TeachingName = string.Format("Game{0}{1}Teaching", teachType, gameID); //添加挑战模式

        //打开instance的教学节点
        if (GameTeachNode.transform.Find(TeachingName))
        {
            return;
        }
        else
        {
            GameObject goTeaching = BundleManager.Instance.GetGameObject(TeachingName, "GameTeaching");
            if (goTeaching)
            {
                // false keeps the prefab's local layout, and sibling index 0 places it before the
                // node's other children, so it is drawn behind them.
                goTeaching.transform.SetParent(GameTeachNode.transform, false);
                goTeaching.transform.SetSiblingIndex(0);
            }
        }
    }

    //重新加载游戏界面
    public void LoadGameTeaching(string gameID, bool IsAgain = false)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gameID, IsAgain);
            return;
        }
        // Unlike the private overload, the name never includes the teaching type, and IsAgain true
        // loads a new copy even when one is already found.
        string TeachingName = "Game" + gameID + "Teaching";
        if (GameTeachNode.transform.Find(TeachingName) && IsAgain == false)
        {
            return;
        }
        else
        {
            GameObject goTeaching = BundleManager.Instance.GetGameObject(TeachingName, "GameTeaching");
            if (goTeaching)
            {
                goTeaching.transform.SetParent(GameTeachNode.transform, false);
                goTeaching.transform.SetSiblingIndex(0);
            }
        }
    }

   
    public override void Close(bool isActiveClose = true)
    {
        base.Close(isActiveClose);
        // Clearing the static keeps later CloseGameTeaching calls from reaching a closed node.
        gameTeachingNode = null;
    }
}
