// Stand-in for the Unity engine (UnityEngine): the padding of a layout (left, right, top; the bottom is not used).
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        [SerializeField] private int m_Left;
        [SerializeField] private int m_Right;
        [SerializeField] private int m_Top;

        public RectOffset()
        {
        }

        /// <summary>bottom is not kept: the grid lays out from the top and nothing reads it.</summary>
        public RectOffset(int left, int right, int top, int bottom)
        {
            m_Left = left;
            m_Right = right;
            m_Top = top;
        }

        public int left
        {
            get { return m_Left; }
        }

        public int right
        {
            get { return m_Right; }
        }

        public int top
        {
            get { return m_Top; }
        }

        public int horizontal
        {
            get { return left + right; }
        }
    }
}
