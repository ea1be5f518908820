using UnityEngine;

/// <summary>
/// 两态显示：isTrue 为 true 时显示 trueShow、隐藏 falseShow，为 false 时相反。
/// </summary>
public class RadioButton : MonoBehaviour
{
    public GameObject trueShow;
    public GameObject falseShow;

    public bool isTrue
    {
        get
        {
            return trueShow.activeSelf;
        }
        set
        {
            trueShow.SetActive(value);
            falseShow.SetActive(!value);
        }
    }
}
