/*
 * Dialogue overlay: ShowTalk stores a callback, sets the mask layer and shows the object, and a
 * click anywhere on the object hides it and runs that callback once. The talk bubble's position
 * and size are set separately through SetTalkPos and SetTalkSize.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TalkTeaching : HotFixBaseInheritMono
{
	public GameObject maskLayer;
	public GameObject talkNode;
	public Text talkContent;

	private UnityAction callBack;

	void Awake()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // The listener sits on this object itself, so any click on the overlay counts as a skip.
        UGUIEventListener.Get(this.gameObject).onClick = OnSkip;
	}

	public void IsShow(bool _res)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_res);
            return;
        }
        this.gameObject.SetActive(_res);
	}

	public void SetTalkPos(Vector3 _pos)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_pos);
            return;
        }
        talkNode.transform.localPosition = _pos;
	}

	public void SetTalkSize(Vector2 _size)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_size);
            return;
        }
        talkNode.GetComponent<RectTransform>().sizeDelta = _size;
	}

	/// <summary>
	/// 显示教学步骤
	/// </summary>
	/// <param name="_id">对话内容ID</param>
	/// <param name="_ismask">是否启用遮罩</param>
	/// <param name="_callback">响应点击后的回调方法</param>
	public void ShowTalk(string _id, bool _ismask = false, UnityAction _callback = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_id, _ismask, _callback);
            return;
        }
        // Replaces any callback still pending from an earlier ShowTalk without running it; _id is
        // read only by the hot-fix path.
        callBack = _callback;
		maskLayer.SetActive(_ismask);
		IsShow(true);
	}

	private void OnSkip(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        // Hidden before the callback runs, so a callback that calls ShowTalk again leaves the
        // overlay visible.
        IsShow(false);
		// Cleared before running so a later click does not run the callback again, while a
		// callback that shows the next step keeps that step's callback.
		if (callBack != null) {
			UnityAction _callBack = callBack;
			callBack = null;
			_callBack();
		}
	}
}
