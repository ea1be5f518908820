/*
 * Holds one grid item's color index, texture index, spin direction and flags. Every field is a
 * value type, so the shallow MemberwiseClone in Clone gives a fully independent copy.
 */
using System;
using Random = UnityEngine.Random;

namespace Games.SingleGameNodes.Game1.M
{
    public class Game1ItemModel : ICloneable
    {
        public int ColorIndex;
        public int TextureIndex;
        public V.Game1ItemRotateType RotateType;
        public int Count;
        public bool IsAnswer;
        public bool HasRotatedSiblings;
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
