/*
 * Menu page whose six game buttons each open GameLevelSelectNode. Each passes a fixed game id and
 * category label, plus the button's own icon texture and caption text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPage : Page
{
    public GameObject btnGame3;
    public GameObject btnGame36;
    public GameObject btnGame17;
    public GameObject btnGame7;
    public GameObject btnGame1;
    public GameObject btnGame22;
    // Use this for initialization
    void Start ()
    {
        // The id passed is not the number in the field name: btnGame3 opens id 2, btnGame36 id 11
        // and btnGame17 id 6.
        UGUIEventListener.Get(btnGame3).onClick = (GameObject go) => {
            SelectGame(go, 2, "反应力");
        };
        UGUIEventListener.Get(btnGame36).onClick = (GameObject go) => {
            SelectGame(go, 11, "专注力");
        };
        UGUIEventListener.Get(btnGame17).onClick = (GameObject go) => {
            SelectGame(go, 6, "计算力");
        };
        UGUIEventListener.Get(btnGame7).onClick = (GameObject go) => {
            SelectGame(go, 7, "逻辑力");
        };
        UGUIEventListener.Get(btnGame1).onClick = (GameObject go) => {
            SelectGame(go, 1, "逻辑力");
        };
        UGUIEventListener.Get(btnGame22).onClick = (GameObject go) => {
            SelectGame(go, 22, "逻辑力");
        };
    }

    void SelectGame(GameObject go, int gameId,string gameType)
    {
        Texture gameIcon = go.GetComponent<RawImage>().texture;
        // Takes the first Text found on the button or its children as the game name.
        string gameName = go.GetComponentInChildren<Text>().text;
        GameLevelSelectNode.OpenNode(gameId, gameIcon, gameName, gameType);
    }
}
