/*
 * One numbered tile in a sum game. Clicking it adds its number to the page's running total; the
 * round ends when the total hits the target, and a wrong answer is reported when
 * page.CheckSurplusNum(true) returns false. Each method first asks CheckHotFixMethod and, when
 * that reports true, passes its arguments to InvokeHotFix and skips the local body.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Game6Item : HotFixBaseInheritMono
{
    public Game6Node page;
    public GameObject Item;
    public Text numTxt;
    [HideInInspector]
    public int num;
    public Image ItemBg;
    public Image hit;
    public CommonAnimation ItemAnim;
    public CommonAnimationNew scaleAnim;
    public Color imageColor;
    public Color textColor;
    public bool isDisable;

    /// <summary>
    /// 序号
    /// </summary>
    private int index;

    private Color SpriteColor;
    // Start is called before the first frame update
    private void Start()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // After the wrong animation ends, RefreshItem returns the tile to its unpicked look and
        // makes it clickable again.
        ItemAnim.lastEndAction = RefreshItem;
        UGUIEventListener.Get(gameObject).onClick = (go) =>
        {
            if (InputUtils.GetTouchCount() == 1)
            {
                if (!page.isPlaying)
                {
                    return;
                }
                hit.gameObject.SetActive(true);
                // The button is disabled and isDisable set, so the tile counts once toward
                // numberSum until it is refreshed.
                transform.GetComponent<Button>().interactable = false;
                isDisable = true;
                page.numberSum += num;
                ItemBg.color = imageColor;
                numTxt.color = textColor;
                AudioManager.Instance.PlayTempSound("GameClick");
                // isPlaying is cleared before Right runs, so further clicks are ignored.
                if (page.numberSum == page.currentTargetNum)
                {
                    page.isPlaying = false;
                    page.Right();
                }
                else if (!page.CheckSurplusNum(true))
                {
                    page.WrongAction(1);
                }
            }
        };
    }

    public void Init(int num, Color SpriteColor, int index)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(num, SpriteColor, index);
            return;
        }
        this.num = num;
        ItemBg.color = SpriteColor;
        this.index = index;
        this.SpriteColor = SpriteColor;
        numTxt.color = Color.white;
        numTxt.color = Color.white;
        // Numbers up to 5 scale to 0.7 and numbers 6 to 20 to 0.9; larger numbers keep the current
        // scale.
        if (num <= 5)
        {
            Item.transform.localScale = new Vector2(0.7f, 0.7f);
        }
        else if (num > 5 && num <= 20)
        {
            Item.transform.localScale = new Vector2(0.9f, 0.9f);
        }
        transform.GetComponent<Button>().interactable = true;
        numTxt.text = num + "";
        Item.transform.localPosition = Vector3.zero;
        Item.SetActive(true);
        scaleAnim.PlayScale(1);
    }

    public void ShowWrongAction()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // Only tiles already picked play the wrong animation.
        if (isDisable)
        {
            ItemAnim.Play();
        }
    }

    public void RefreshItem()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        transform.localScale = Vector2.one;
        transform.GetComponent<Button>().interactable = true;
        ItemBg.color = SpriteColor;
        numTxt.color = Color.white;
        isDisable = false;
    }

    public void SetShadowSize(float cellShadowSizeWidth, float cellShadowSizeHeight)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(cellShadowSizeWidth, cellShadowSizeHeight);
            return;
        }
    }

    public void Hide()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        // Only the inner Item is hidden; the tile's own object and button are left as they are.
        num = 0;
        numTxt.text = null;
        Item.SetActive(false);
    }
}
