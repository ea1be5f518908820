using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of CommonAnimationNew: its values are walked evenly over playTime seconds.
/// </summary>
[Serializable]
public class CommonAnimationPoint
{
    public float playTime;
    /// <summary>
    /// Positions in world space, walked from the first to the last.
    /// </summary>
    public List<Vector3> pointList = new List<Vector3>();
}
