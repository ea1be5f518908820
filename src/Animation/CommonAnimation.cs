using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 通用动画: up to four tracks on this object, driven by Update. Each track walks its list from one
/// entry to the next, taking its time per step, e.g. three points and pointTime 0.2 move for 0.4
/// seconds. The first entry is where the track starts; isFoward false walks the lists from the
/// last entry back to the first.
/// </summary>
public class CommonAnimation : MonoBehaviour
{
    public bool point;
    public bool scale;
    public bool angle;
    public bool alpha;
    public bool isFoward = true;
    /// <summary>
    /// Plays every time the object is enabled.
    /// </summary>
    public bool isAutoPlay;

    /// <summary>
    /// Hides the object when the play ends, so that the next activation plays again.
    /// </summary>
    public bool isDisappear;

    /// <summary>
    /// Points are local positions unless this is set, then world positions.
    /// </summary>
    public bool isWorldPoint;
    public List<Vector3> pointList = new List<Vector3>();
    public float pointTime;

    public List<Vector3> scaleList = new List<Vector3>();
    public float scaleTime;

    /// <summary>
    /// Local euler angles; they are interpolated as numbers, so 0 to 360 turns once.
    /// </summary>
    public List<Vector3> angleList = new List<Vector3>();
    public float angleTime;

    /// <summary>
    /// Alpha of every Graphic on this object and its children. The delay holds the first value
    /// before the track starts moving.
    /// </summary>
    public List<float> alphaList = new List<float>();
    public float alphaTime;
    public float alphaDelayTime;

    public UnityAction pointEndAction;
    public UnityAction scaleEndAction;
    public UnityAction angleEndAction;
    public UnityAction alphaEndAction;
    /// <summary>
    /// Runs after the end actions of the tracks, once every track of this play has ended.
    /// </summary>
    public UnityAction lastEndAction;

    private bool pointPlaying;
    private bool scalePlaying;
    private bool anglePlaying;
    private bool alphaPlaying;
    private float time;
    private Graphic[] graphics;

    private void OnEnable()
    {
        if (isAutoPlay)
        {
            Play();
        }
    }

    /// <summary>
    /// Starts every switched-on track from its first value, shown at once.
    /// </summary>
    public void Play()
    {
        time = 0;
        pointPlaying = point;
        scalePlaying = scale;
        anglePlaying = angle;
        alphaPlaying = alpha;
        if (alpha)
        {
            graphics = GetComponentsInChildren<Graphic>();
        }
        Sample(out _, out _, out _, out _);
    }

    /// <summary>
    /// Stops where it is; no end action runs.
    /// </summary>
    public void Stop()
    {
        pointPlaying = scalePlaying = anglePlaying = alphaPlaying = false;
    }

    private void Update()
    {
        if (!pointPlaying && !scalePlaying && !anglePlaying && !alphaPlaying)
        {
            return;
        }
        time += Time.deltaTime;
        bool pointEnd;
        bool scaleEnd;
        bool angleEnd;
        bool alphaEnd;
        Sample(out pointEnd, out scaleEnd, out angleEnd, out alphaEnd);
        pointPlaying &= !pointEnd;
        scalePlaying &= !scaleEnd;
        anglePlaying &= !angleEnd;
        alphaPlaying &= !alphaEnd;

        // The states are settled before any action runs, so an action may call Play again.
        bool allEnd = !pointPlaying && !scalePlaying && !anglePlaying && !alphaPlaying;
        if (pointEnd && pointEndAction != null)
        {
            pointEndAction();
        }
        if (scaleEnd && scaleEndAction != null)
        {
            scaleEndAction();
        }
        if (angleEnd && angleEndAction != null)
        {
            angleEndAction();
        }
        if (alphaEnd && alphaEndAction != null)
        {
            alphaEndAction();
        }
        if (allEnd && isDisappear)
        {
            gameObject.SetActive(false);
        }
        if (allEnd && lastEndAction != null)
        {
            lastEndAction();
        }
    }

    /// <summary>
    /// Sets every playing track to its value at the current time and tells which have reached
    /// their end.
    /// </summary>
    private void Sample(out bool pointEnd, out bool scaleEnd, out bool angleEnd, out bool alphaEnd)
    {
        int from;
        int to;
        float t;
        pointEnd = scaleEnd = angleEnd = alphaEnd = false;

        if (pointPlaying)
        {
            pointEnd = Evaluate(pointList.Count, pointTime, time, out from, out to, out t);
            if (pointList.Count > 0)
            {
                Vector3 position = Vector3.Lerp(pointList[from], pointList[to], t);
                if (isWorldPoint)
                {
                    transform.position = position;
                }
                else
                {
                    transform.localPosition = position;
                }
            }
        }

        if (scalePlaying)
        {
            scaleEnd = Evaluate(scaleList.Count, scaleTime, time, out from, out to, out t);
            if (scaleList.Count > 0)
            {
                transform.localScale = Vector3.Lerp(scaleList[from], scaleList[to], t);
            }
        }

        if (anglePlaying)
        {
            angleEnd = Evaluate(angleList.Count, angleTime, time, out from, out to, out t);
            if (angleList.Count > 0)
            {
                transform.localEulerAngles = Vector3.Lerp(angleList[from], angleList[to], t);
            }
        }

        if (alphaPlaying)
        {
            float alphaPlayTime = Mathf.Max(time - alphaDelayTime, 0);
            alphaEnd = Evaluate(alphaList.Count, alphaTime, alphaPlayTime, out from, out to, out t) && time >= alphaDelayTime;
            if (alphaList.Count > 0)
            {
                float value = Mathf.Lerp(alphaList[from], alphaList[to], t);
                for (int i = 0; i < graphics.Length; i++)
                {
                    Color color = graphics[i].color;
                    color.a = value;
                    graphics[i].color = color;
                }
            }
        }
    }

    /// <summary>
    /// Finds the step of a list of count entries at playTime, stepTime per step, in the play
    /// direction: the entries to blend and how far between them. True once the last step is done;
    /// a list of one entry, or none, or a step time of 0 is done at once.
    /// </summary>
    private bool Evaluate(int count, float stepTime, float playTime, out int from, out int to, out float t)
    {
        int steps = count - 1;
        if (steps <= 0)
        {
            from = to = 0;
            t = 1;
            return true;
        }

        bool end = playTime >= steps * stepTime;
        int step = end ? steps - 1 : Mathf.Min((int)(playTime / stepTime), steps - 1);
        t = end ? 1 : (playTime - step * stepTime) / stepTime;
        from = isFoward ? step : steps - step;
        to = isFoward ? step + 1 : steps - step - 1;
        return end;
    }
}
