/*
 * Base for teaching steps linked through nextStep: advancing hides this step and activates the
 * next one, or closes the teaching node after the last step. A trigger button advances, and isDone
 * gates both advancing and the nextTips marker. After FristTipsAnim's scale animation, or at once
 * without it, the marker starts a shake that repeats after a 3-second wait each time its angle
 * animation ends. Every method first offers its call to InvokeHotFix when CheckHotFixMethod
 * returns true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// 游戏教学步骤基类
/// </summary>
public class GameTeachStep : HotFixBaseInheritMono
{
    /// <summary>
    /// Use this setter rather than writing isDone directly, so the nextTips marker is shown or
    /// hidden to match.
    /// </summary>
    public bool DoneState {
		get { return isDone; }
		set { 
			isDone = value; 
			SetDoneState();
		}
	}

    public GameTeachStep nextStep;
    public GameObject trigger; //点击跳转按钮
    public GameObject nextTips; //下一个步骤的提示，右上角的 exclamatory mark
    public CommonAnimation FristTipsAnim;

    private CommonAnimation tipsShakeAnim;
    private Coroutine coroutine;
    private Coroutine shakeCoroutine;

	/// <summary>
	/// Defaults to true, so a step advances freely unless a caller clears it.
	/// </summary>
	public bool isDone = true;

	[HideInInspector]
	public BaseGameTeaching Main;

	public virtual void Awake()
	{
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (trigger) {
            UGUIEventListener.Get(trigger).onClick = NextStep;
		}

		if(nextTips != null)
        {
			nextTips.SetActive (false);
			tipsShakeAnim = nextTips.GetComponent<CommonAnimation>();
			if(tipsShakeAnim != null)
            {
				// Chaining the angle animation's end to DelayShakeNextTips makes the shake loop
				// until NextStep stops shakeCoroutine.
				tipsShakeAnim.angleEndAction = DelayShakeNextTips;
			}
		}

		if(FristTipsAnim != null)
        {
			FristTipsAnim.scaleEndAction = ShowNextTips;
			FristTipsAnim.Play ();
		}
        else
        {
			ShowNextTips ();
		}
	}
	
	private void ShowNextTips()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (tipsShakeAnim != null && isDone)
        {
			nextTips.SetActive (true);
			tipsShakeAnim.Play();
		}
	}

	private void NextStep (GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        NextStep ();
	}
		
	//有时候是个动画，末尾触发下一个按钮，所以用虚函数实现
	public virtual void NextStep()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (!isDone) {
			return;
		}
        
		// Handles are cleared along with stopping, so later StopDelayAction or DelayShakeNextTips
		// calls see no stale coroutine.
		if (shakeCoroutine != null) {
			StopCoroutine (shakeCoroutine);
			shakeCoroutine = null;
		}

		if (coroutine != null) {
			StopCoroutine (coroutine);
			coroutine = null;
		}
        if (gameObject != null)
            gameObject.SetActive (false);
        if (nextStep != null) {
			nextStep.gameObject.SetActive (true);
        } else {
			// CloseGameTeaching is called with its default argument and may still leave the node
			// open, depending on its teaching type and replay flag.
			GameTeachingNode.CloseGameTeaching ();
		}
	}

	public void StopDelayAction()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (coroutine != null) {
			StopCoroutine (coroutine);
			coroutine = null;
		}
	}

	public void DelayCallBack(float _time, UnityAction _callBack = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_time, _callBack);
            return;
        }
        // Only the latest handle is kept; an earlier delay still running is not stopped here, and
        // StopDelayAction can no longer reach it.
        coroutine = StartCoroutine(DelayAction(_time, _callBack));
	}

	IEnumerator DelayAction(float _time, UnityAction _callBack = null)
	{
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_time, _callBack);
            yield break;
        }
        yield return WaitForUtils.WaitForSecondsRealtime (_time);
		if (_callBack != null) {
			_callBack ();
		}
	}

	private void DelayShakeNextTips()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // Stopping the pending wait first keeps at most one delayed shake queued.
        if (shakeCoroutine != null) {
			StopCoroutine (shakeCoroutine);
			shakeCoroutine = null;
		}

		shakeCoroutine = StartCoroutine (DelayAction (3, () => { tipsShakeAnim.Play();}));
	}

	private void SetDoneState()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if(nextTips)
        {
			nextTips.SetActive (isDone);
			if(isDone && tipsShakeAnim)
            {
				tipsShakeAnim.Play ();
			}
		}
	}
}
