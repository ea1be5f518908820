/*
 * Hosts a teaching sequence whose step objects are listed in gameSteps, together with the buttons
 * around it. Start starts the timer, wires the menu button and, when assigned, the skip, again and
 * end buttons; steps then call ShowNextStep to reveal the next entry. Execute runs a delayed
 * action as a coroutine and keeps it in coroutine, so a step can stop that pending action before
 * moving on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小游戏教学基类
/// </summary>
public class BaseTeaching : HotFixBaseInheritMono
{
    public System.Collections.Generic.List<GameObject> gameSteps;   //游戏步骤

    public Text text_Content;   //界面上的文本

    public Text txt_Tittle; //上边的标题

    public GameObject AgainBtn;

    public GameObject EndBtn;

    public GameObject btn_Skip;//跳过

    GameTeachingNode teachingNode;

    public GameObject BtnMenu;

    [HideInInspector] public Coroutine coroutine;
    public Timer Timer;

    // Use this for initialization
    void Start()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        Timer.StartTime(-1);
        UGUIEventListener.Get(BtnMenu).onClick = BackPress;
        teachingNode = NodeManager.GetNode<GameTeachingNode>();
        // Optional buttons use Unity's object truth check, so an unassigned button is simply left
        // unwired.
        if (btn_Skip)
        {
            UGUIEventListener.Get(btn_Skip).onClick=(go)=> { GameTeachingNode.CloseGameTeaching(); };
        }
        if (AgainBtn)
            UGUIEventListener.Get(AgainBtn).onClick = (go) =>
         {
             // Unity's Destroy is deferred to the end of the frame, so the reload call after it
             // still runs; it asks the node to load the same game's teaching again, passing the id
             // as text.
             Destroy(this.gameObject);
             teachingNode.LoadGameTeaching(teachingNode.gameId.ToString(), true);
         };

        if (EndBtn)
            UGUIEventListener.Get(EndBtn).onClick = (go) =>
             {
                 GameTeachingNode.CloseGameTeaching();
             };


        SetTittle();

    }

    private void BackPress(GameObject go)
    {
        EternalGameObject.Instance.GameBackPress();
    }
    void SetTittle()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (txt_Tittle != null)
        {
        }
    }

    /// <summary>
    /// 激活下一步
    /// </summary>
    /// <param name="num"></param>
    public void ShowNextStep(int num)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(num);
            return;
        }
        // An index at or past Count, as reached after the last step, is ignored.
        if (num < gameSteps.Count)
            gameSteps[num].SetActive(true);
    }


    /// <summary>
    /// 延时执行
    /// </summary>
    /// <param name="delayTime">Delay time.</param>
    /// <param name="onDelayEnd">On delay end.</param>
    /// <param name="realtime">If set to <c>true</c> realtime.</param>
    public Coroutine Execute(float delayTime, UnityEngine.Events.UnityAction onDelayEnd, bool realtime = false)
    {
        // Only the latest coroutine is kept; a second Execute overwrites the field, so stopping
        // through it cancels only the most recent delay.
        coroutine = StartCoroutine(ExecuteEnumerator(delayTime, onDelayEnd, realtime));
        return coroutine;
    }


    /// <summary>
    /// 执行协程
    /// </summary>
    /// <returns>The enumerator.</returns>
    /// <param name="delayTime">Delay time.</param>
    /// <param name="onDelayEnd">On delay end.</param>
    /// <param name="realTime">If set to <c>true</c> real time.</param>
    System.Collections.IEnumerator ExecuteEnumerator(float delayTime, UnityEngine.Events.UnityAction onDelayEnd, bool realTime)
    {

        // A non-positive delay still waits one frame before the action; otherwise the wait uses
        // seconds or real-time seconds depending on realTime.
        if (delayTime <= 0)
            yield return WaitForUtils.WaitFrame;
        else if (!realTime)
            yield return WaitForUtils.WaitForSecond(delayTime);
        else
            yield return WaitForUtils.WaitForSecondsRealtime(delayTime);

        if (onDelayEnd != null)
            onDelayEnd();
    }
}
