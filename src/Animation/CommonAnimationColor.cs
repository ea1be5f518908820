using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of CommonAnimationNew: its values are walked evenly over playTime seconds.
/// </summary>
[Serializable]
public class CommonAnimationColor
{
    public float playTime;
    /// <summary>
    /// Colours of the Graphic on the object, alpha included.
    /// </summary>
    public List<Color> colorList = new List<Color>();
}
