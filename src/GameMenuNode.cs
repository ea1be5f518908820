/*
 * In-game menu with two actions. Reset asks the game manager to restart and closes the menu. Exit
 * closes the menu and, with animation, the game root, then quits through EternalGameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 游戏内的菜单
/// </summary>
public class GameMenuNode:Node 
{
    
    public GameObject btnReset;//重置按钮
    public GameObject btnExitGame;//退出按钮
		
    public override void Init()
    {
        base.Init();

        UGUIEventListener.Get(btnReset).onClick = (go) => {
            SingleGameManager.Instance.GameReset();
            Close();

        };
        UGUIEventListener.Get(btnExitGame).onClick = (go) => {
            Close();
            NodeManager.CloseNode<SingleGameRootNode>(isPlayAnim: true);
        	EternalGameObject.Instance.Quit();
    
        };
            
    }

    


}
