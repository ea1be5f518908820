/*
 * Describes a tile by texture and color, and equality and hashing use exactly these two, so tiles
 * that look the same count as equal.
 */
using System;
using UnityEngine;

public class Game2ItemModel : HotFixBase
{
    public Texture sprite;
    public Color color;

    public override int GetHashCode()
    {
        if (CheckHotFixMethod()) { return (int)InvokeHotFix(); }
        return color.GetHashCode() + sprite.GetHashCode();
    }

    public override bool Equals(object other)
    {
        if (CheckHotFixMethod()) { return (bool)InvokeHotFix(other); }
        var obj = (Game2ItemModel)other;
        return color.Equals(obj.color) && sprite.Equals(obj.sprite);
    }
}
