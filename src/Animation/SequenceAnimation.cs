using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 序列帧动画: shows SpriteFrames one after another on the Image of this object, FrameTime seconds
/// each, and starts over after the last frame.
/// </summary>
public class SequenceAnimation : MonoBehaviour
{
    public List<Sprite> SpriteFrames = new List<Sprite>();
    private const float FrameTime = 0.1f;

    private Image image;
    private int frameIndex;
    private float time;

    private void Awake()
    {
        image = GetComponent<Image>();
    }

    private void Update()
    {
        if (SpriteFrames.Count == 0)
        {
            return;
        }
        time += Time.deltaTime;
        if (time < FrameTime)
        {
            return;
        }
        time = 0;
        // The modulo also covers a shorter frame list handed over by a theme.
        frameIndex = (frameIndex + 1) % SpriteFrames.Count;
        image.sprite = SpriteFrames[frameIndex];
    }
}
