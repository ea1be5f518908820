/*
 * A MonoBehaviour that advances currentTime each frame while running: down toward zero when
 * allLength is positive, and up otherwise. It writes the whole seconds to a Text on the same
 * object. StartTime, PauseTime and ResetTimer only switch the isRunning and isReset flags, while
 * Update does all the counting, the end callback and the display.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 计时器：allLength 大于 0 时从 allLength 倒计时，到 0 时停止并执行一次 endAction；否则从 0 正计时。
/// 物体上有 Text 时显示整秒数。
/// </summary>
public class Timer : MonoBehaviour
{
    public float currentTime;
    public int allLength;
    public UnityAction endAction;

    private bool isRunning;
    // 重置后（以及第一次开始前）为 true：下一次 StartTime 从头开始，否则 StartTime 只是继续计时
    private bool isReset = true;
    private Text timeText;

    private void Awake()
    {
        timeText = GetComponent<Text>();
    }

    /// <summary>
    /// length 不为 0 时设为 allLength，例如 -1 为正计时。
    /// </summary>
    public void StartTime(int length = 0)
    {
        // Passing 0 keeps the previous allLength.
        if (length != 0)
        {
            allLength = length;
        }
        // After PauseTime, isReset stays false, so currentTime is kept and counting resumes where
        // it stopped.
        if (isReset)
        {
            isReset = false;
            currentTime = allLength > 0 ? allLength : 0;
        }
        isRunning = true;
    }

    public void ResetTimer(bool isStart = false)
    {
        isRunning = false;
        isReset = true;
        currentTime = allLength > 0 ? allLength : 0;
        if (isStart)
        {
            StartTime();
        }
    }

    public void PauseTime()
    {
        isRunning = false;
    }

    private void Update()
    {
        if (isReset)
        {
            // 开始前显示起始值：allLength 可能在 ResetTimer 之后才设置
            currentTime = allLength > 0 ? allLength : 0;
        }
        else if (isRunning)
        {
            if (allLength > 0)
            {
                currentTime -= Time.deltaTime;
                if (currentTime <= 0)
                {
                    // 先停止再回调，回调里可以重新开始（例如 ResetTimer(true)）
                    currentTime = 0;
                    isRunning = false;
                    if (endAction != null)
                    {
                        endAction();
                    }
                }
            }
            else
            {
                currentTime += Time.deltaTime;
            }
        }

        if (timeText)
        {
            // Countdown rounds up and count-up rounds down; for example, 2.3 s left shows 3, while
            // 2.7 s elapsed shows 2.
            timeText.text = (allLength > 0 ? Mathf.CeilToInt(currentTime) : Mathf.FloorToInt(currentTime)).ToString();
        }
    }
}
