// Stand-in for the Unity engine (UnityEngine.UI): a view that the pointer drags its content around in.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A drag moves the content with the pointer on both axes (no rubber band, no inertia) and raises
    /// onValueChanged at once; once the drag is over, LateUpdate snaps the content back inside the view and raises
    /// onValueChanged again. The view is this object's own rect (no viewport is set).
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_PointerStartLocalCursor;
        private Vector2 m_ContentStartPosition;
        private bool m_Dragging;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        private RectTransform viewRect
        {
            get { return (RectTransform)transform; }
        }

        /// <summary>
        /// 0 at the left or bottom, 1 at the right or top, beyond while the content is dragged past an edge. When
        /// the content is no larger than the view: 1 if it sits below the view's lower edge, else 0.
        /// </summary>
        public Vector2 normalizedPosition
        {
            get
            {
                GetBounds(out Vector2 viewMin, out Vector2 viewSize, out Vector2 contentMin, out Vector2 contentSize);
                var result = Vector2.zero;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (contentSize[axis] <= viewSize[axis] || Mathf.Approximately(contentSize[axis], viewSize[axis]))
                        result[axis] = viewMin[axis] > contentMin[axis] ? 1 : 0;
                    else
                        result[axis] = (viewMin[axis] - contentMin[axis]) / (contentSize[axis] - viewSize[axis]);
                }
                return result;
            }
        }

        /// <summary>
        /// The view's rect and the content's rect in the view's space; content smaller than the view counts as
        /// the view's size, grown about the content's pivot, as in Unity.
        /// </summary>
        private void GetBounds(out Vector2 viewMin, out Vector2 viewSize, out Vector2 contentMin,
            out Vector2 contentSize)
        {
            Rect view = viewRect.rect;
            viewMin = view.position;
            viewSize = view.size;
            Rect c = m_Content.rect;
            Vector2 a = viewRect.InverseTransformPoint(m_Content.TransformPoint(new Vector3(c.xMin, c.yMin)));
            Vector2 b = viewRect.InverseTransformPoint(m_Content.TransformPoint(new Vector3(c.xMax, c.yMax)));
            contentMin = new Vector2(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y));
            contentSize = new Vector2(Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
            for (int axis = 0; axis < 2; axis++)
            {
                float excess = viewSize[axis] - contentSize[axis];
                if (excess > 0)
                {
                    contentMin[axis] -= excess * m_Content.pivot[axis];
                    contentSize[axis] = viewSize[axis];
                }
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive()) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, null,
                out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        /// <summary>The content follows the pointer.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive()) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, null,
                out Vector2 localCursor);
            SetContentAnchoredPosition(m_ContentStartPosition + localCursor - m_PointerStartLocalCursor);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
        }

        private void SetContentAnchoredPosition(Vector2 position)
        {
            if (position == m_Content.anchoredPosition) return;
            m_Content.anchoredPosition = position;
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        /// <summary>Once the drag is over, content past an edge of the view moves back to that edge.</summary>
        private void LateUpdate()
        {
            if (m_Dragging || m_Content == null) return;
            GetBounds(out Vector2 viewMin, out Vector2 viewSize, out Vector2 contentMin, out Vector2 contentSize);
            Vector2 offset = Vector2.zero;
            if (contentMin.x > viewMin.x)
                offset.x = viewMin.x - contentMin.x;
            else if (contentMin.x + contentSize.x < viewMin.x + viewSize.x)
                offset.x = viewMin.x + viewSize.x - (contentMin.x + contentSize.x);
            if (contentMin.y + contentSize.y < viewMin.y + viewSize.y)
                offset.y = viewMin.y + viewSize.y - (contentMin.y + contentSize.y);
            else if (contentMin.y > viewMin.y)
                offset.y = viewMin.y - contentMin.y;
            SetContentAnchoredPosition(m_Content.anchoredPosition + offset);
        }
    }
}
