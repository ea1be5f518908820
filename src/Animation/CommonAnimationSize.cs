using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of CommonAnimationNew: its values are walked evenly over playTime seconds.
/// </summary>
[Serializable]
public class CommonAnimationSize
{
    public float playTime;
    /// <summary>
    /// RectTransform sizeDelta values.
    /// </summary>
    public List<Vector2> sizeList = new List<Vector2>();
}
