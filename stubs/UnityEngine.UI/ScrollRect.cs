// Stand-in for UnityEngine.UI.ScrollRect (Unity UI): a scroll view's normalized position, moving its content by the
// part hidden outside the viewport and raising onValueChanged; no inertia or elasticity is simulated.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A scrollable view over a content rectangle.</summary>
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        Vector2 m_Normalized = new Vector2(0f, 1f);
        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public float elasticity { get; set; } = 0.1f;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public float scrollSensitivity { get; set; } = 1f;
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        /// <summary>(0,0) is bottom-left, (1,1) top-right of the content.</summary>
        public Vector2 normalizedPosition
        {
            get => m_Normalized;
            set => SetNormalized(value);
        }

        public float horizontalNormalizedPosition
        {
            get => m_Normalized.x;
            set => SetNormalized(new Vector2(value, m_Normalized.y));
        }

        public float verticalNormalizedPosition
        {
            get => m_Normalized.y;
            set => SetNormalized(new Vector2(m_Normalized.x, value));
        }

        public void StopMovement() => velocity = Vector2.zero;

        void SetNormalized(Vector2 p)
        {
            if (movementType != MovementType.Unrestricted) p = new Vector2(Mathf.Clamp01(p.x), Mathf.Clamp01(p.y));
            if (p == m_Normalized) return;
            m_Normalized = p;
            if (content != null)
            {
                // Content larger than the view is shifted by the hidden part: left/top edge at 0, right/bottom at 1.
                Vector2 view = (viewport != null ? viewport : (RectTransform)transform).rect.size;
                Vector2 hidden = content.rect.size - view;
                Vector2 pos = content.anchoredPosition;
                if (hidden.x > 0f) pos.x = -p.x * hidden.x;
                if (hidden.y > 0f) pos.y = (1f - p.y) * hidden.y;
                content.anchoredPosition = pos;
            }
            if (horizontalScrollbar != null) horizontalScrollbar.SetValueWithoutNotify(p.x);
            if (verticalScrollbar != null) verticalScrollbar.SetValueWithoutNotify(p.y);
            m_OnValueChanged.Invoke(p);
        }
    }
}
