/*
 * Drives one tile of a matching game. Init fills it from a Game2ItemModel and sets the target or
 * center look. Right flies the tile to a target, Wrong flashes and shakes it, and ExchangeTo moves
 * it into another grid parent with an animation. The tile reads and writes state on its Game2Node
 * page: it sets and clears the wrongStatu and exchangeStatu flags, and after a correct match it
 * adds itself to page.itemPool. Each method first passes the call to InvokeHotFix when
 * CheckHotFixMethod returns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game2Item : HotFixBaseInheritMono
{
    public Game2Node page;

    public Game2ItemType itemType;

    public RawImage icon;

    public GameObject normalBg;
    public GameObject targetBg;
    public GameObject mask;
    public GameObject wrongBg;

    public ParticleSystem effect;

    [HideInInspector]
    public Game2ItemModel model;

    public CommonAnimation rightCA;
    public CommonAnimation rightScaleCA;
    public CommonAnimation wrongCA;

    public CommonAnimation exchangeCA;
    public CommonAnimation moveCA;

    public Sprite Bg;
    public Image Normal;
    void Start()
    {
        if (CheckHotFixMethod()) { InvokeHotFix(); return; }
        // Animations are picked by their order among this object's CommonAnimation components: 0
        // right, 1 wrong, 2 right scale, 3 move; exchangeCA is not looked up here and must already
        // be assigned.
        rightCA = GetComponents<CommonAnimation>()[0];
        rightScaleCA = GetComponents<CommonAnimation>()[2];
        wrongCA = GetComponents<CommonAnimation>()[1];
        moveCA = GetComponents<CommonAnimation>()[3];

        // Wrong sets page.wrongStatu, and only the end of this shake clears it and hides the
        // page's wrong icon.
        wrongCA.angleEndAction = delegate { page.wrongStatu = false; page.wrongIcon.SetActive(false); };
        // The end of the exchange flight clears the page's exchangeStatu flag.
        exchangeCA.pointEndAction = delegate { page.exchangeStatu = false; };
    }

    public void Init(Game2ItemModel gim, Game2ItemType type)
    {
        if (CheckHotFixMethod()) { InvokeHotFix(gim, type); return; }
        model = gim;

        icon.texture = gim.sprite;
        icon.color = gim.color;
        itemType = type;

        // Types other than these two leave the backgrounds and icon scale as they were.
        switch (itemType)
        {
            case Game2ItemType.TargetElement:
                normalBg.SetActive(false);
                targetBg.SetActive(true);
                wrongBg.SetActive(false);
                icon.transform.localScale = Vector3.one;
                break;
            case Game2ItemType.CenterElement:
                normalBg.SetActive(true);
                targetBg.SetActive(false);
                wrongBg.SetActive(false);
                icon.transform.localScale = Vector3.one * 2;
                Normal.sprite = Bg;
                break;
        }

        for (int i = 0; i < page.game3DataModel.allColors.Count; i++)
        {
            if (page.game3DataModel.allColors[i] == icon.color)
            {
                break;
            }
        }

        // Scale and position of the tile and its first child are reset, so a tile used again
        // starts at its slot's origin.
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;

        transform.GetChild(0).localPosition = Vector3.zero;
        
        gameObject.SetActive(true);
    }

    public void Right(Game2Item target)
    {
        if (CheckHotFixMethod()) { InvokeHotFix(target); return; }
        // Target tiles are only destinations; they never fly or shake.
        if (itemType == Game2ItemType.TargetElement) return;
        // The same animation is reused, so its path is rebuilt on each call from the current and
        // target world positions.
        rightCA.pointList.Clear();

        rightCA.pointList.Add(transform.position);
        rightCA.pointList.Add(target.transform.position);

        rightCA.pointEndAction = () =>
        {
            AudioManager.Instance.PlayTempSound("GameRight");
            // Unity's object check is false when the target has been destroyed during the flight,
            // so the target's effects are skipped.
            if (target)
            {
                target.rightScaleCA.Play();
                target.effect.Play();
            }
            // Moving the tile under the timer's transform takes it out of its grid before it goes
            // into the pool; then the page's RightAction is called with 1.
            transform.SetParent(page.game2Timer.transform);
            page.itemPool.Add(this);
            page.RightAction(1);
        };
        rightCA.Play();
    }

    public void Wrong()
    {
        if (CheckHotFixMethod()) { InvokeHotFix(); return; }
        if (itemType == Game2ItemType.TargetElement) return;

        AudioManager.Instance.PlayTempSound("GameWrong");

        page.wrongStatu = true;

        wrongBg.SetActive(true);
        // The red background shows for half a second, whatever the length of the shake.
        UIUtils.DelayExecuteAction(0.5f, () =>
          {
              wrongBg.SetActive(false);
          });
        wrongCA.Play();
    }

    public void ExchangeTo(Transform parent)
    {
        if (CheckHotFixMethod()) { InvokeHotFix(parent); return; }
        if (itemType == Game2ItemType.CenterElement) return;

        // The world position must be read before SetParent, so the flight can start from the old
        // slot.
        var currentPostion = transform.position;
        transform.SetParent(parent);

        StartCoroutine(PlayExchangeAnimation(currentPostion));
    }

    void ChangeColor()
    {
        if (CheckHotFixMethod()) { InvokeHotFix(); return; }
        // Picks a random palette color and retries by recursion while an equal model, with the
        // same color and texture, is already in page.items; a new combination is then recorded
        // there.
        var random = Random.Range(0, page.game3DataModel.allColors.Count);
        model.color = icon.color = page.game3DataModel.allColors[random];
        for (int i = 0; i < page.items.Count; i++)
        {
            if (model.Equals(page.items[i]))
            {
                ChangeColor();
                return;
            }
        }
        page.items.Add(model);
    }

    IEnumerator PlayExchangeAnimation(Vector3 currentPostion)
    {
        if (CheckHotFixMethod()) { InvokeHotFix(currentPostion); yield break; }
        // Forcing the grid layout puts the tile in its new slot right away, so transform.position
        // below is the destination.
        transform.parent.GetComponent<GridLayoutGroup>().SetLayoutHorizontal();
        transform.parent.GetComponent<GridLayoutGroup>().SetLayoutVertical();

        // The exchange animation object is placed on the old slot, and one frame passes before the
        // path from old to new position is built.
        exchangeCA.transform.position = currentPostion;

        yield return WaitForUtils.WaitFrame;
        exchangeCA.pointList.Clear();
        exchangeCA.pointList.Add(currentPostion);
        exchangeCA.pointList.Add(transform.position);
        exchangeCA.Play();
    }

    public override int GetHashCode()
    {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix(); }
        return model.GetHashCode();
    }

    public override bool Equals(object other)
    {
        if (CheckHotFixMethod()) { return (bool)InvokeHotFix(other); }
        // Tiles are equal when their models are equal, so same-looking tiles match; other must be
        // a Game2Item.
        return model.Equals(((Game2Item)other).model);
    }

    public void SetMask(bool _res)
    {
        if (CheckHotFixMethod()) { InvokeHotFix(_res); return; }
        gameObject.SetActive(!_res);
    }
}
