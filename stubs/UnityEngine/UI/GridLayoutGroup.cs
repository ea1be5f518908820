// Stand-in for the Unity engine (UnityEngine.UI): a layout that places its active children in a grid of equal
// cells, row by row from the upper left corner.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Lays out in LateUpdate, so the cells are placed by the end of each frame, and whenever SetLayoutHorizontal
    /// (cell sizes) and SetLayoutVertical (positions) are called.
    /// </summary>
    public class GridLayoutGroup : UIBehaviour
    {
        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1
        }

        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;

        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value; }
        }

        public Vector2 cellSize
        {
            get { return m_CellSize; }
            set { m_CellSize = value; }
        }

        public Vector2 spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        public Constraint constraint
        {
            get { return m_Constraint; }
            set { m_Constraint = value; }
        }

        /// <summary>At least 1.</summary>
        public int constraintCount
        {
            get { return m_ConstraintCount; }
            set { m_ConstraintCount = Mathf.Max(1, value); }
        }

        private RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        private List<RectTransform> RectChildren()
        {
            var children = new List<RectTransform>();
            for (int i = 0; i < transform.childCount; i++)
                if (transform.GetChild(i) is RectTransform rect && rect.gameObject.activeInHierarchy)
                    children.Add(rect);
            return children;
        }

        /// <summary>Anchors every cell to the upper left corner and gives it cellSize.</summary>
        public virtual void SetLayoutHorizontal()
        {
            foreach (var rect in RectChildren())
            {
                rect.anchorMin = Vector2.up;
                rect.anchorMax = Vector2.up;
                rect.sizeDelta = cellSize;
            }
        }

        /// <summary>
        /// Places the cells row by row from the upper left corner, inside the padding: constraintCount columns
        /// (FixedColumnCount), or as many columns as fit the width (Flexible).
        /// </summary>
        public virtual void SetLayoutVertical()
        {
            var children = RectChildren();
            int count = children.Count;
            float width = rectTransform.rect.size.x;
            int columns;
            if (m_Constraint == Constraint.FixedColumnCount)
                columns = m_ConstraintCount;
            else if (cellSize.x + spacing.x <= 0)
                columns = int.MaxValue;
            else
                columns = Mathf.Max(1,
                    Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));

            for (int i = 0; i < count; i++)
            {
                int x = i % columns;
                int y = i / columns;
                children[i].SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left,
                    padding.left + (cellSize.x + spacing.x) * x, cellSize.x);
                children[i].SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top,
                    padding.top + (cellSize.y + spacing.y) * y, cellSize.y);
            }
        }

        private void LateUpdate()
        {
            SetLayoutHorizontal();
            SetLayoutVertical();
        }
    }
}
