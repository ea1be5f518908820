using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of CommonAnimationNew: its values are walked evenly over playTime seconds.
/// </summary>
[Serializable]
public class CommonAnimationScale
{
    public float playTime;
    /// <summary>
    /// Local scales, walked from the first to the last.
    /// </summary>
    public List<Vector3> scaleList = new List<Vector3>();
}
