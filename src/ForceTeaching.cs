/*
 * Shows a guide overlay that leaves a hole over one target and covers the rest with four mask
 * panels. ShowOption places and sizes the Option element over the target, taken either from a
 * GameObject's RectTransform or from the given size and position. It then sizes the masks around
 * it and activates the overlay. Tapping Option closes the overlay and runs the callback from the
 * latest ShowOption.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 引导XX点击
/// </summary>
public class ForceTeaching : HotFixBaseInheritMono
{
    /// <summary>
    /// Order matters: 0 is the band above the target, 2 the band below, 1 the left band and 3 the
    /// right band at the target's height.
    /// </summary>
    public Transform[] masks;

    public Transform Option;

    UnityAction callBack;

    private void Awake()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }

        UGUIEventListener.Get(Option.gameObject).onClick = OnSkip;
    }

    /// <summary>
    /// 强制引导界面，包括高亮动画，透光动画，引导选中按钮
    /// </summary>
    public void ShowOption(GameObject go, UnityAction _callback = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go, _callback);
            return;
        }
        callBack = _callback;
        Vector2 size = go.GetComponent<RectTransform>().sizeDelta;
        Vector2 pos = go.transform.localPosition;
        Option.transform.localPosition = pos;
        Option.GetComponent<RectTransform>().sizeDelta = size;

        // Heights are measured from the screen centre; with a 1080-high screen and a target 100
        // high at y 200, the top mask gets 540 - 200 - 50 = 290 and the bottom one 540 + 200 - 50
        // = 690.
        masks[0].GetComponent<RectTransform>().sizeDelta = new Vector2(masks[0].GetComponent<RectTransform>().sizeDelta.x, Screen.height * 0.5f - pos.y - size.y * 0.5f);
        masks[2].GetComponent<RectTransform>().sizeDelta = new Vector2(masks[2].GetComponent<RectTransform>().sizeDelta.x, Screen.height * 0.5f + pos.y - size.y * 0.5f);
        // Side widths work the same way horizontally: with width 1920 and a target 200 wide at x
        // 0, each side gets 960 - 100 = 860.
        masks[1].GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 0.5f + pos.x - size.x * 0.5f, size.y);
        masks[3].GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 0.5f - pos.x - size.x * 0.5f, size.y);

        // Only the side bands are moved onto the target's row; the top and bottom masks keep their
        // positions and change only height.
        masks[1].localPosition = new Vector2(-Screen.width * 0.5f, pos.y);
        masks[3].localPosition = new Vector2(Screen.width * 0.5f, pos.y);


        this.gameObject.SetActive(true);
    }
	/// <summary>
	/// 强制引导界面，包括高亮动画，透光动画，引导选中按钮
	/// </summary>
	public void ShowOption(Vector3 _size, Vector3 _pos, UnityAction _callback = null)
	{
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_size, _pos, _callback);
            return;
        }
        callBack = _callback;
		// The Vector3 arguments are cut to x and y, and z is dropped.
		Vector2 size = _size;
		Vector2 pos = _pos;
		Option.transform.localPosition = pos;
		Option.GetComponent<RectTransform>().sizeDelta = size;

		masks[0].GetComponent<RectTransform>().sizeDelta = new Vector2(masks[0].GetComponent<RectTransform>().sizeDelta.x, Screen.height * 0.5f - pos.y - size.y * 0.5f);
		masks[2].GetComponent<RectTransform>().sizeDelta = new Vector2(masks[2].GetComponent<RectTransform>().sizeDelta.x, Screen.height * 0.5f + pos.y - size.y * 0.5f);
		masks[1].GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 0.5f + pos.x - size.x * 0.5f, size.y);
		masks[3].GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * 0.5f - pos.x - size.x * 0.5f, size.y);

		masks[1].localPosition = new Vector2(-Screen.width * 0.5f, pos.y);
		masks[3].localPosition = new Vector2(Screen.width * 0.5f, pos.y);
		this.gameObject.SetActive(true);
	}

    private void Close()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        this.gameObject.SetActive(false);
    }

    private void OnSkip(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        // The overlay closes first, so the callback may show it again for another target.
        Close();
        if (callBack != null)
        {
            // The callback is cleared before it runs, so repeated taps fire it once only and a
            // callback that shows the next guide keeps that guide's callback.
            UnityAction _callBack = callBack;
            callBack = null;
            _callBack();
        }
            
    }

}
