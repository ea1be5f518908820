using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 通用动画(列表版): each switched-on kind plays the entries of its list one after another, each
/// entry over its own playTime, and the kinds run side by side. lastEndAction runs once every kind
/// has finished. Driven by Update.
/// </summary>
public class CommonAnimationNew : MonoBehaviour
{
    /// <summary>
    /// What isDisappear does at the end: hide the object, or destroy it.
    /// </summary>
    public enum DisappearType
    {
        Hide,
        Destroy
    }

    public bool point;
    public bool scale;
    public bool alpha;
    public bool color;
    public bool size;
    public bool angle;
    public bool fillAmount;
    /// <summary>
    /// Plays again and again; the play never ends, so lastEndAction, isBackInit and isDisappear
    /// never apply.
    /// </summary>
    public bool isLoop;
    /// <summary>
    /// After the lists have played, they play back the other way before the play ends.
    /// </summary>
    public bool isPingPong;
    /// <summary>
    /// False plays the lists from the last entry and value back to the first.
    /// </summary>
    public bool isFoward = true;
    /// <summary>
    /// At the end the animated values go back to what they were when the play started.
    /// </summary>
    public bool isBackInit;
    /// <summary>
    /// PlayAll every time the object is enabled.
    /// </summary>
    public bool isAutoPlay;
    /// <summary>
    /// Disabling the object stops the play unless this is set; then it goes on when the object is
    /// enabled again.
    /// </summary>
    public bool isPlayOnDisable;
    /// <summary>
    /// At the end the object disappears as disType says, before lastEndAction runs, so the next
    /// activation plays again.
    /// </summary>
    public bool isDisappear;
    public DisappearType disType;

    public List<CommonAnimationPoint> pointAnimationList = new List<CommonAnimationPoint>();
    public List<CommonAnimationAngle> angleAnimationList = new List<CommonAnimationAngle>();
    public List<CommonAnimationScale> scaleAnimationList = new List<CommonAnimationScale>();
    public List<CommonAnimationColor> colorAnimationList = new List<CommonAnimationColor>();
    public List<CommonAnimationAlpha> alphaAnimationList = new List<CommonAnimationAlpha>();
    public List<CommonAnimationSize> sizeAnimationList = new List<CommonAnimationSize>();
    public List<CommonAnimationFillAmount> fillAmountAnimationList = new List<CommonAnimationFillAmount>();

    public UnityAction lastEndAction;

    private bool isPlaying;
    private float time;
    /// <summary>
    /// The way back of a ping-pong play, which plays against isFoward.
    /// </summary>
    private bool isBackPass;
    /// <summary>
    /// The one entry PlayScale or PlayAngle plays; -1 plays every entry.
    /// </summary>
    private int entryIndex;
    private bool playPoint;
    private bool playScale;
    private bool playAlpha;
    private bool playColor;
    private bool playSize;
    private bool playAngle;
    private bool playFillAmount;

    private Graphic graphic;
    private Image image;
    private RectTransform rectTransform;
    private Vector3 startPosition;
    private Vector3 startScale;
    private Vector3 startAngle;
    private Color startColor;
    private Vector2 startSize;
    private float startFillAmount;

    private void OnEnable()
    {
        if (isAutoPlay)
        {
            PlayAll();
        }
    }

    private void OnDisable()
    {
        if (!isPlayOnDisable)
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Plays every switched-on kind, all its entries.
    /// </summary>
    public void PlayAll()
    {
        playPoint = point;
        playScale = scale;
        playAlpha = alpha;
        playColor = color;
        playSize = size;
        playAngle = angle;
        playFillAmount = fillAmount;
        Begin(-1);
    }

    /// <summary>
    /// Plays only scaleAnimationList[index], whatever the switches say.
    /// </summary>
    public void PlayScale(int index)
    {
        ClearKinds();
        playScale = true;
        Begin(index);
    }

    /// <summary>
    /// Plays only angleAnimationList[index], whatever the switches say.
    /// </summary>
    public void PlayAngle(int index)
    {
        ClearKinds();
        playAngle = true;
        Begin(index);
    }

    private void ClearKinds()
    {
        playPoint = playScale = playAlpha = playColor = playSize = playAngle = playFillAmount = false;
    }

    /// <summary>
    /// Keeps the start values for isBackInit and shows the first values at once.
    /// </summary>
    private void Begin(int index)
    {
        entryIndex = index;
        graphic = GetComponent<Graphic>();
        image = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
        startPosition = transform.position;
        startScale = transform.localScale;
        startAngle = transform.localEulerAngles;
        if (graphic)
        {
            startColor = graphic.color;
        }
        if (rectTransform)
        {
            startSize = rectTransform.sizeDelta;
        }
        if (image)
        {
            startFillAmount = image.fillAmount;
        }

        isBackPass = false;
        time = 0;
        isPlaying = true;
        Sample();
    }

    private void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        time += Time.deltaTime;
        // Past the end every kind is held at its last value, so the pass ends on exact values.
        if (time < Sample())
        {
            return;
        }

        time = 0;
        if (isPingPong && !isBackPass)
        {
            isBackPass = true;
            return;
        }
        if (isLoop)
        {
            isBackPass = false;
            return;
        }
        End();
    }

    private void End()
    {
        isPlaying = false;
        if (isBackInit)
        {
            BackInit();
        }
        if (isDisappear)
        {
            if (disType == DisappearType.Hide)
            {
                gameObject.SetActive(false);
            }
            else
            {
                Destroy(gameObject);
            }
        }
        if (lastEndAction != null)
        {
            lastEndAction();
        }
    }

    private void BackInit()
    {
        if (playPoint)
        {
            transform.position = startPosition;
        }
        if (playScale)
        {
            transform.localScale = startScale;
        }
        if (playAngle)
        {
            transform.localEulerAngles = startAngle;
        }
        if ((playColor || playAlpha) && graphic)
        {
            graphic.color = startColor;
        }
        if (playSize && rectTransform)
        {
            rectTransform.sizeDelta = startSize;
        }
        if (playFillAmount && image)
        {
            image.fillAmount = startFillAmount;
        }
    }

    /// <summary>
    /// Sets every playing kind to its value at the current time and returns the length of the pass,
    /// that of the longest kind. Color goes before alpha, so an alpha list wins over the colour's
    /// alpha.
    /// </summary>
    private float Sample()
    {
        float length = 0;
        if (playPoint)
        {
            length = Mathf.Max(length, Sample(pointAnimationList, e => e.playTime, e => e.pointList, Vector3.Lerp,
                v => transform.position = v));
        }
        if (playScale)
        {
            length = Mathf.Max(length, Sample(scaleAnimationList, e => e.playTime, e => e.scaleList, Vector3.Lerp,
                v => transform.localScale = v));
        }
        if (playAngle)
        {
            length = Mathf.Max(length, Sample(angleAnimationList, e => e.playTime, e => e.angleList, Vector3.Lerp,
                v => transform.localEulerAngles = v));
        }
        if (playColor && graphic)
        {
            length = Mathf.Max(length, Sample(colorAnimationList, e => e.playTime, e => e.colorList, Color.Lerp,
                v => graphic.color = v));
        }
        if (playAlpha && graphic)
        {
            length = Mathf.Max(length, Sample(alphaAnimationList, e => e.playTime, e => e.alphaList, Mathf.Lerp,
                v =>
                {
                    Color c = graphic.color;
                    c.a = v;
                    graphic.color = c;
                }));
        }
        if (playSize && rectTransform)
        {
            length = Mathf.Max(length, Sample(sizeAnimationList, e => e.playTime, e => e.sizeList, Vector2.Lerp,
                v => rectTransform.sizeDelta = v));
        }
        if (playFillAmount && image)
        {
            length = Mathf.Max(length, Sample(fillAmountAnimationList, e => e.playTime, e => e.fillAmountList, Mathf.Lerp,
                v => image.fillAmount = v));
        }
        return length;
    }

    /// <summary>
    /// Sets one kind to its value at the current time and returns how long it plays. Backward is
    /// the forward play seen from its end, so a kind shorter than the pass starts at once either
    /// way.
    /// </summary>
    private float Sample<TEntry, TValue>(List<TEntry> entries, Func<TEntry, float> playTimeOf,
        Func<TEntry, List<TValue>> valuesOf, Func<TValue, TValue, float, TValue> lerp, Action<TValue> apply)
    {
        int first = entryIndex < 0 ? 0 : entryIndex;
        int last = entryIndex < 0 ? entries.Count - 1 : entryIndex;
        float length = 0;
        for (int i = first; i <= last; i++)
        {
            length += playTimeOf(entries[i]);
        }

        float rest = Mathf.Clamp(isFoward != isBackPass ? time : length - time, 0, length);
        for (int i = first; i <= last; i++)
        {
            float entryTime = playTimeOf(entries[i]);
            if (rest <= entryTime || i == last)
            {
                List<TValue> values = valuesOf(entries[i]);
                if (values.Count == 1)
                {
                    apply(values[0]);
                }
                else if (values.Count > 1)
                {
                    // E.g. three values over 1 second: at 0.75 it is halfway from the second to
                    // the third.
                    float position = (entryTime > 0 ? Mathf.Clamp01(rest / entryTime) : 1) * (values.Count - 1);
                    int step = Mathf.Min((int)position, values.Count - 2);
                    apply(lerp(values[step], values[step + 1], position - step));
                }
                break;
            }
            rest -= entryTime;
        }
        return length;
    }
}
