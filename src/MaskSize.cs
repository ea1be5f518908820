/*
 * Sizes this mask to the canvas width and 1.5 times the canvas height, then raises it 36 units.
 * Unless isBackGround is set, each direct child is lowered 36 so it stays where it was.
 */
using UnityEngine;
/// <summary>
/// 遮罩大小
/// </summary>
public class MaskSize : HotFixBaseInheritMono
{
    public bool isBackGround;
    void Awake()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        GetComponent<RectTransform>().sizeDelta = new Vector2(EternalGameObject.canvasWidth, EternalGameObject.canvasHeight * 1.5f);
        transform.localPosition = new Vector3(0, 36, 0);
        if (!isBackGround)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).localPosition += new Vector3(0, -36, 0);
            }
        }
    }
}
