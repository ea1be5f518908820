using System;
using System.Collections.Generic;

/// <summary>
/// One entry of CommonAnimationNew: its values are walked evenly over playTime seconds.
/// </summary>
[Serializable]
public class CommonAnimationFillAmount
{
    public float playTime;
    /// <summary>
    /// Fill amounts of the Image on the object.
    /// </summary>
    public List<float> fillAmountList = new List<float>();
}
