/*
 * Base for one step of a teaching sequence owned by a BaseTeaching. Init stores a completion
 * callback and sets IsCan, whose setter shows and loops the NextTipCa hint. Tapping trigger, when
 * allowed, clears IsCan and runs the callback or, without one, Next. Next hides this step, stops
 * the teaching's stored coroutine and this step's sounds, then shows the step at Index+1, and
 * GameSettleInfo pauses the timer and reports a fixed result record.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BaseTeachingStep : HotFixBaseInheritMono
{
    public int Index;

    public GameObject trigger;//能跳转的状态 表现

    public CommonAnimation NextTipCa; //下一步操作 表现

    public BaseTeaching teaching;

    public List<AudioSource> soundSources;

    /// <summary>
    /// Backing flag for IsCan; assign through the property so the hint follows it.
    /// </summary>
    private bool isCan = false;

    public UnityAction callback;

    public bool IsCan
    {
        get { return isCan; }
        set
        {
            isCan = value;
            SetIsCan();
        }
    }

   

    

    private JsonData json;

    /// <summary>
    /// With _isNeed false the trigger is not wired, for steps that advance by their own means; the
    /// callback is stored either way.
    /// </summary>
    public virtual void Init(bool _isCan = true, UnityAction _callback = null,bool _isNeed=true)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_isCan, _callback,_isNeed);
            return;
        }
        callback = _callback;
        IsCan = _isCan;
        if (trigger && _isNeed)
            UGUIEventListener.Get(trigger).onClick = OnClieckEnd;

    }

    void OnClieckEnd(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        // IsCan is cleared before the callback runs, so a second tap cannot complete the step
        // twice.
        if (!IsCan)
            return;
        IsCan = false;
        if (callback != null)
            callback();
        else
            Next();
    }

    /// <summary>
    /// 延迟回调
    /// </summary>
    /// <param name="time"></param>
    /// <param name="_callback"></param>
    /// <returns></returns>
    public IEnumerator Delay(float time, UnityAction _callback)
    {

        if (CheckHotFixMethod())
        {
            InvokeHotFix(time, _callback);
			yield break;
        }
        yield return WaitForUtils.WaitForSecondsRealtime (time);
        if (_callback != null)
            _callback();
    }



    public void Next()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        // Deactivating first also stops coroutines running on this behaviour, such as the hint's
        // Delay loop, before the next step appears.
        this.gameObject.SetActive(false);

        // Stopping the teaching's coroutine cancels a pending Execute action, for example a timed
        // Next, so it cannot fire after the step has moved on.
        if (teaching.coroutine != null)
            teaching.StopCoroutine(teaching.coroutine);

        for (int i = 0; i < soundSources.Count; i++)
        {
            if (soundSources[i] != null)
                soundSources[i].Stop();
        }
        // Index must match this step's position in teaching.gameSteps for the right step to
        // appear.
        teaching.ShowNextStep(Index+1);
    }

    private void SetIsCan()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // When allowed, the hint plays and, each time its angle animation ends, replays after a
        // three-second real-time wait, looping while this step stays active.
        if (isCan && NextTipCa)
        {
            NextTipCa.gameObject.SetActive(true);

            NextTipCa.angleEndAction = () => {

                StartCoroutine(Delay(3f, () => {
                    NextTipCa.Play();
                }));
            };

            NextTipCa.Play();
        }
    } 
    /// <summary>
    /// 延时执行
    /// </summary>
    /// <param name="delayTime">Delay time.</param>
    /// <param name="onDelayEnd">On delay end.</param>
    /// <param name="realtime">If set to <c>true</c> realtime.</param>
    protected UnityEngine.Coroutine Execute(float delayTime, UnityEngine.Events.UnityAction onDelayEnd, bool realtime = false)
    {
        // Delays go through the teaching so the coroutine is stored there and Next can stop it.
        return teaching.Execute(delayTime, onDelayEnd, realtime);
    }

    /// <summary>
    /// 完成游戏调用 统计成绩
    /// </summary>
    public void GameSettleInfo()
    {
        // Pausing first makes the reported timer the elapsed time at completion.
        teaching.Timer.PauseTime();
        json = new JsonData();
            json["gameId"] =SingleGameManager.Instance.gameId;
            json["gameLevel"] = 1;
            json["timer"] = teaching.Timer.currentTime;
            json["rightcount"] = 0;
            json["wrongcount"] = 0;
        // Apart from gameId and timer, the record is fixed: level 1, no right or wrong answers and
        // three stars.
        json["maxLevel"] = int.MaxValue;
        json["starcount"] = 3;
            EternalGameObject.Instance.GameSettleCallback(json);
    }
}
