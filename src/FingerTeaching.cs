/*
 * Drives a hand pointer that demonstrates press, release, move, click and drag gestures with
 * CommonAnimation components. Init takes the down and up animations from the first two
 * CommonAnimation children of fingerState. Click and drag chain animation end callbacks into
 * SinglePlayEnd, which counts repetitions in curPlayTime against playTime and either replays or
 * runs the stored callback; a playTime of -1 repeats without end. End callbacks set on the shared
 * animations stay until another Play method replaces them.
 */
using UnityEngine;
using UnityEngine.Events;


public class FingerTeaching : HotFixBaseInheritMono 
{
	public enum FINGERTYPE
	{
		NONE,
		DOWN,
		UP,
		MOVE,
		CLICK,
		DRAG
	}
	public CommonAnimation fingerMoveAnim;
	public GameObject fingerState;
	CommonAnimation fingerDownAnim;
	CommonAnimation fingerUpAnim;
	int playTime;
	int curPlayTime;
	UnityAction callBack;
	public FINGERTYPE curFingetType = FINGERTYPE.NONE;

	void Awake()
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix();
			return;
		}
		Init();
	}
	public void Init()
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix();
			return;
		}
		if (fingerState)
		{
			// Looked up once and cached; inactive children are included, and at least two are
			// required, the first for down and the second for up.
			if (fingerDownAnim == null || fingerUpAnim == null)
			{
				CommonAnimation[] cas = fingerState.GetComponentsInChildren<CommonAnimation>(true);

				fingerDownAnim = cas[0];
				fingerUpAnim = cas[1];

			}
		}
	}
	void SinglePlayEnd()
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix();
			return;
		}
		// Runs after each completed repetition, so after the first cycle curPlayTime is 1; with
		// playTime 2 the down animation replays once more, and the callback runs when the count
		// reaches 2.
		curPlayTime++;
		switch (curFingetType)
		{
			case FINGERTYPE.CLICK:
				if (playTime == -1)
				{
					fingerDownAnim.Play();
				}
				else
				{
					if (curPlayTime >= playTime)
					{
						if (callBack != null)
							callBack();
					}
					else
					{
						fingerDownAnim.Play();
					}
				}
				break;
			case FINGERTYPE.DRAG:
				if (playTime == -1)
				{
					fingerDownAnim.Play();
				}
				else
				{
					if (curPlayTime >= playTime)
					{
						if (callBack != null)
							callBack();
					}
					else
					{
						fingerDownAnim.Play();
					}
				}
				break;
			// For NONE, DOWN, UP and MOVE a single pass ends the sequence.
			default:
				if (callBack != null)
					callBack();
				break;
		}
	}

	public void PlayDown(UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_callback);
			return;
		}
		// The callback replaces any chain that PlayClick or PlayDrag set on the shared down
		// animation.
		fingerDownAnim.scaleEndAction = _callback;
		this.gameObject.SetActive(true);
		fingerDownAnim.Play();
	}
	public void PlayUp(UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_callback);
			return;
		}
		fingerUpAnim.scaleEndAction = _callback;
		this.gameObject.SetActive(true);
		fingerUpAnim.Play();
	}

	public void PlayDown(Vector3 _pos, UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_pos, _callback);
			return;
		}
		this.transform.position = _pos;
		PlayDown(_callback);
	}
	public void PlayUp(Vector3 _pos, UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_pos, _callback);
			return;
		}
		this.transform.position = _pos;
		PlayUp(_callback);
	}
	public void PlayMove(Vector3 _form, Vector3 _to, float _time, UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_form, _to, _time, _callback);
			return;
		}
		this.transform.position = _form;
		// The move path is exactly two points, from and to, covered in _time.
		fingerMoveAnim.pointList.Clear();
		fingerMoveAnim.pointList.Add(_form);
		fingerMoveAnim.pointList.Add(_to);
		fingerMoveAnim.pointEndAction = _callback;
		fingerMoveAnim.pointTime = _time;
		this.gameObject.SetActive(true);
		fingerMoveAnim.Play();
	}
	public void PlayClick(int _playTime, UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_playTime, _callback); 
			return;
		}

		curFingetType = FINGERTYPE.CLICK;
		playTime = _playTime;
		curPlayTime = 0;

		callBack = null;

		// A zero count runs the callback at once without showing the finger, so _callback must not
		// be null here.
		if (_playTime == 0)
		{
			_callback();
			return;
		}

		callBack = _callback;
		// One click is down then up, and the end of up counts the repetition in SinglePlayEnd.
		fingerDownAnim.scaleEndAction = () => { fingerUpAnim.Play(); };
		fingerUpAnim.scaleEndAction = SinglePlayEnd;
		this.gameObject.SetActive(true);
		fingerDownAnim.Play();
	}
	public void PlayClick(Vector3 _pos, int _playTime, UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_pos, _playTime, _callback);
			return;
		}
		this.transform.position = _pos;
		PlayClick(_playTime, _callback);
	}
	public void PlayDrag(Vector3 _form, Vector3 _to, int _playTime, UnityAction _callback)
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix(_form, _to, _playTime, _callback);
			return;
		}
		curFingetType = FINGERTYPE.DRAG;
		playTime = _playTime;
		curPlayTime = 0;
		// As in PlayClick, the old callback is cleared so a zero-count call cannot run a stale one.
		callBack = null;
		if (_playTime == 0)
		{
			_callback();
			return;
		}
		callBack = _callback;
		this.transform.position = _form;
		fingerMoveAnim.pointList.Clear();
		fingerMoveAnim.pointList.Add(_form);
		fingerMoveAnim.pointList.Add(_to);
		// One drag is down, move, up: the end of down starts the move, the end of the move plays
		// up, and the end of up counts the repetition. A repeat from SinglePlayEnd replays only
		// the down animation, whose end action still starts the move, so the whole chain runs
		// again.
		fingerMoveAnim.pointEndAction = () => {
			PlayUp(SinglePlayEnd);
		};
		this.gameObject.SetActive(true);
		PlayDown(fingerMoveAnim.Play);
	}
}
