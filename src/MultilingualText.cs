using UnityEngine.UI;

/// <summary>
/// 多语言文本: a Text whose content and layout are set from outside, e.g. by a theme, and then
/// refreshed once.
/// </summary>
public class MultilingualText : Text
{
    /// <summary>
    /// Redraws the text with the values set so far.
    /// </summary>
    public void RefreshContent()
    {
        SetAllDirty();
    }
}
