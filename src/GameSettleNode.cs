/*
 * Result screen after a level that shows the time and stars and offers replay or the next level.
 * OpenSettle opens the node and stores the game, level and top level. The buttons reload the game
 * and close without the full exit, while any other close tears down the game root and level list
 * and quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSettleNode : Node
{
    public GameObject btnReset; //重置按钮

    public GameObject btnNext; //下一关按钮

    public Text timeTxt; //时间文本
    public Transform starParent; //星星父类

    private int gameId, currentLevel, maxLevel;
    private float time;

    public static void OpenSettle(int gameId, int level, float time, float right, int maxLevel)
    {
        GameSettleNode node =
            NodeManager.OpenNode<GameSettleNode>(true, false, isCanBack: true,path:"UIResources/Node");
        node.InitAllData(gameId, level, time, right, maxLevel);
    }

    public override void Init()
    {
        base.Init();

        UGUIEventListener.Get(btnReset).onClick = (go) => { PlayGame(gameId, currentLevel); };
        // The pre-increment stores the new level as current before loading it; InitAllData
        // disables this button at the top level.
        UGUIEventListener.Get(btnNext).onClick = (go) => { PlayGame(gameId, ++currentLevel); };
    }


    private void InitAllData(int gameId, int level, float time, float rightRatio, int maxLevel)
    {
        this.currentLevel = level;
        this.gameId = gameId;
        this.time = time;
        this.maxLevel = maxLevel;
        timeTxt.text = time + "s";
        // For example, level 5 with maxLevel 5 disables Next.
        btnNext.GetComponent<Button>().interactable = level + 1 <= maxLevel;
        // Child 0 is left as is; star 1 needs a ratio above 0.5 and star 2 exactly 1, so 0.6
        // lights two stars and 1 lights three.
        starParent.GetChild(1).GetComponent<RadioButton>().isTrue = rightRatio > 0.5f;//两颗星星
        starParent.GetChild(2).GetComponent<RadioButton>().isTrue = rightRatio == 1; //3颗星星
    }

    private void PlayGame(int gameId, int level)
    {
        SingleGameRootNode.LoadGame(gameId, level,maxLevel);
        // Passing false skips the teardown in Close, so the newly loaded game stays open.
        Close(isActiveClose: false);
    }

    public override void Close(bool isActiveClose = true)
    {
        base.Close(isActiveClose);

        if (isActiveClose)
        {
            NodeManager.CloseNode<SingleGameRootNode>();
            NodeManager.CloseNode<GameLevelSelectNode>();
            EternalGameObject.Instance.Quit();
        }
    }
}
