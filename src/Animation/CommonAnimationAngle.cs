using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of CommonAnimationNew: its values are walked evenly over playTime seconds.
/// </summary>
[Serializable]
public class CommonAnimationAngle
{
    public float playTime;
    /// <summary>
    /// Local euler angles, interpolated as numbers, so 0 to 360 turns once.
    /// </summary>
    public List<Vector3> angleList = new List<Vector3>();
}
