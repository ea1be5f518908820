/*
 * Opens the level list for one game and fills it with one numbered button per level. The level
 * count is the number of entries in the game's first config JSON, and tapping a button loads that
 * game at the button's level, with that count passed as the top level.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class GameLevelSelectNode : Node

{
    public GameObject itemPrefab; //物体预设体

    public Transform levelGroup; //物体父级
    public RawImage gameIcon;
    public Text gameNameTxt;
    public Text gameTypeTxt;
    public Text gameDesTxt;

    /// <summary>
    /// 打开关卡选择界面
    /// </summary>
    /// <param name="gameId">游戏ID</param>
    /// <param name="gameSp">游戏小图</param>
    /// <param name="gameName">游戏名</param>
    /// <param name="gameType">游戏类型</param>
    public static void OpenNode(int gameId, Texture gameSp, string gameName, string gameType)
    {
        GameLevelSelectNode node =
            NodeManager.OpenNode<GameLevelSelectNode>(true, false, isCanBack: true,path:"UIResources/Node");
        node.InitAllData(gameId, gameSp, gameName, gameType);
    }

    private void InitAllData(int gameId, Texture gameSp, string gameName, string gameType)
    {
        gameIcon.texture = gameSp;
        gameNameTxt.text = gameName;
        gameTypeTxt.text = gameType;
        // The config name is built from the id; for example, id 7 gives "Game7_1Config".
        JsonData jd = SingleGameManager.Instance.GetGameJsonDataByGameId($"Game{gameId}_1Config", gameId);
        // Levels are numbered from 1, so a config with 5 entries gives buttons 1 to 5. The object
        // name stores the number so the handler can parse it back from the tapped object.
        for (int i = 1; i <= jd.Count; i++)
        {
            GameObject g = Instantiate(itemPrefab, levelGroup);
            g.GetComponentInChildren<Text>().text = i.ToString();
            g.name = i.ToString();
            UGUIEventListener.Get(g).onClick = go =>
            {
                SingleGameRootNode.LoadGame(gameId, int.Parse(go.name), jd.Count);
            };
        }
    }
}
