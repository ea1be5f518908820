/*
 * Collects the step components under StepNode and lets them be shown by index. Awake wires the
 * skip button to close the teaching, fetches the GameTeachingNode, then builds the step array,
 * giving each step a reference back to this object. Each method first checks CheckHotFixMethod;
 * when it is true, the arguments go to InvokeHotFix and the local body is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseGameTeaching : HotFixBaseInheritMono
{
    public GameObject btn_Skip;//关闭小游戏教学按钮
    public Text txt_Tittle;//标题
    public GameObject StepNode;

    GameTeachStep[] steps;

    GameTeachingNode teachingNode;
    public virtual void Awake()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        UGUIEventListener.Get(btn_Skip).onClick = OnClickSkip;

        teachingNode = NodeManager.GetNode<GameTeachingNode>();
        GetSteps();
        SetTittle();
    }

    void GetSteps()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // The array is sized from the child count, so each direct child of StepNode must carry a
        // GameTeachStep, or its slot stays null and setting Main on it throws.
        steps = new GameTeachStep[StepNode.transform.childCount];
        for (int i = 0; i < StepNode.transform.childCount; i++)
        {
            steps[i] = StepNode.transform.GetChild(i).GetComponent<GameTeachStep>();
            steps[i].Main = this;
        }
    }

    void OnClickSkip(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        GameTeachingNode.CloseGameTeaching();
        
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

    public void RepStep(int _step)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_step);
            return;
        }
        // Indices outside 0 to Length-1 are ignored, so asking for the step after the last one
        // does nothing.
        if (_step < 0 || _step >= steps.Length)
            return;
        steps[_step].gameObject.SetActive(true);
    }
}
