/*
 * Pop-up tip frame with a fixed call order. Show scales the frame in from zero, and the end of
 * that animation runs ShowEnd, which turns on input and rewires the same ScaleAnim end action to
 * close the tip. A click after that calls Hide to play ScaleAnim again, and when that play ends
 * the frame and object are deactivated and the Show callback runs. The frame is sized to the text,
 * so long text wraps at a width of 17 font sizes.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
/// <summary>
/// 游戏提示框
/// </summary>
public class GameTeachWrongTips : HotFixBaseInheritMono
{
    public CommonAnimation ScaleAnim;
    public GameObject farme;
    public Text txt_content;
    /// <summary>
    /// False until the opening animation ends and false again once closing starts, so clicks during
    /// either animation are ignored.
    /// </summary>
    private bool isInput;
    public string _contrntID = "";

    private void Awake()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (!string.IsNullOrEmpty(_contrntID))
        { //静态设置提示文本ID，或在外部动态设置文本ID
            SetContentID(_contrntID);
        }
        UGUIEventListener.Get(gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        if (!isInput)
        {
            return;
        }
        isInput = false;
        Hide();
    }

    public void SetContentID(string _id)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_id);
            return;
        }
        // The id itself is used only by the hot-fix path; here the call just resizes the frame to
        // the current text.
        RefushRectSize();
    }

    public void RefushRectSize()
    { //刷新提示框尺寸
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        float _wordWidth = txt_content.preferredWidth;
        float _wordHeight = txt_content.preferredHeight;
        float _setWidth = txt_content.fontSize * 17f;
        float _setHeight = txt_content.fontSize;

        if (_wordWidth >= _setWidth)
        { //双行，计算行数
            // A fontSize of 20 gives a 340 wide cap; a preferred width of 700 then gives 3 rows,
            // so the frame is 340 by 60 plus the font's line height.
            int _row = Mathf.CeilToInt(_wordWidth / _setWidth);
            _setHeight = _setHeight * _row + txt_content.font.lineHeight; 
        }
        else
        {
            _setWidth = _wordWidth; //单行，只接收总文本长度
        }
        farme.GetComponent<RectTransform>().sizeDelta = new Vector2(_setWidth, _setHeight); //边框适应文本
    }

    /// <summary>
    /// 显示文本提示框，文本由ID提供
    /// </summary>
    /// <param name="_id"></param>   文本ID
    /// <param name="_callBack"></param>  回调，关闭后的对应操作（一般刷新界面）
    public void Show(string _id, UnityAction _callBack = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_id, _callBack);
            return;
        }
        _contrntID = _id; //设置文本ID
        Show(_callBack);
    }

    public void Show(UnityAction _callBack = null, string _text = null){ //直接传语句的方式
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_callBack, _text);
            return;
        }
        if (!string.IsNullOrEmpty(_contrntID)) { //静态设置提示文本ID，或在外部动态设置文本ID
			SetContentID (_contrntID);
		}
		if (_text != null) { 
			//文本为空就使用静态ID的文本
			txt_content.text = _text;
			RefushRectSize ();
		}
		// Starting from zero scale lets the forward ScaleAnim grow the frame. isFoward is set true
		// here and false in ShowEnd, so Hide plays with it false.
		farme.transform.localScale = Vector3.zero;
		ScaleAnim.scaleEndAction = () => ShowEnd (_callBack);
		ScaleAnim.isFoward = true;
		gameObject.SetActive (true);
		farme.SetActive (true);
		ScaleAnim.Play ();
	}

	private void ShowEnd(UnityAction _callBack = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(_callBack);
            return;
        }
        isInput = true;
		ScaleAnim.isFoward = false;
		// Rebinding here means the next end of ScaleAnim, the one Hide triggers, closes the tip
		// instead of calling ShowEnd again.
		ScaleAnim.scaleEndAction = () => {
			farme.SetActive (false);
			this.gameObject.SetActive (false);
			isInput = false;
			if (_callBack != null) {
				_callBack();
			}
		};
	}

	public void Hide(){ //手动隐藏
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        ScaleAnim.Play ();
	}
}
