using System;
using System.Collections.Generic;

/// <summary>
/// One entry of CommonAnimationNew: its values are walked evenly over playTime seconds.
/// </summary>
[Serializable]
public class CommonAnimationAlpha
{
    public float playTime;
    /// <summary>
    /// Alpha values of the Graphic on the object.
    /// </summary>
    public List<float> alphaList = new List<float>();
}
