// Stand-in for the engine's UnityEngine.UI.ScrollRect. The normalized positions compare the content's
// rect with the viewport's (0 = left/bottom end, 1 = right/top end); setting one moves the content, and
// so does a drag (by the pointer's delta along the enabled axes) or a scrollbar's value change. A move
// raises onValueChanged with normalizedPosition at once, a LateUpdate after any other change of the
// content's or viewport's rect too; both set the scrollbars' size (viewport over content) and value.
// No inertia or elastic pull-back: velocity is only kept.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// The mouse wheel does nothing in this stub, which has no scroll handler; the engine's
    /// ScrollRect also takes wheel and trackpad scrolls and moves the content by scrollSensitivity.
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content, m_Viewport;
        [SerializeField] bool m_Horizontal = true, m_Vertical = true;
        [SerializeField] Scrollbar m_HorizontalScrollbar, m_VerticalScrollbar;
        [NonSerialized] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        [NonSerialized] bool m_Dragging, m_Syncing;
        [NonSerialized] (Vector2, Vector2, Vector2) m_Prev;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Scrollbar horizontalScrollbar { get { return m_HorizontalScrollbar; } set { Hook(false); m_HorizontalScrollbar = value; Hook(isActiveAndEnabled); } }
        public Scrollbar verticalScrollbar { get { return m_VerticalScrollbar; } set { Hook(false); m_VerticalScrollbar = value; Hook(isActiveAndEnabled); } }

        RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }

        float GetNormalizedPosition(int axis)
        {
            Rect view = viewRect.screenRect, c = m_Content.screenRect;
            float hidden = c.size[axis] - view.size[axis];
            if (hidden <= 0) return view.position[axis] > c.position[axis] ? 1 : 0;
            return (view.position[axis] - c.position[axis]) / hidden;
        }

        void SetNormalizedPosition(float value, int axis)
        {
            Rect view = viewRect.screenRect, c = m_Content.screenRect;
            float move = view.position[axis] - value * (c.size[axis] - view.size[axis]) - c.position[axis];
            if (Mathf.Abs(move) < 0.01f) return;
            Vector2 p = m_Content.anchoredPosition;
            p[axis] += move;
            m_Content.anchoredPosition = p;
            Refresh();
        }

        public void StopMovement() { velocity = Vector2.zero; }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            velocity = Vector2.zero;
            m_Dragging = true;
        }

        /// <summary>
        /// A drag here adds the pointer's frame delta straight to the content, with no limit at the
        /// ends. The engine's ScrollRect instead places the content at its drag-start position plus
        /// the pointer's offset since the drag began. It then keeps the content within the viewport
        /// by its movementType, which is Elastic by default and gives a rubber-band pull past the
        /// edges.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            Vector2 d = eventData.delta;
            if (!m_Horizontal) d.x = 0;
            if (!m_Vertical) d.y = 0;
            m_Content.anchoredPosition += d;
            Refresh();
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) m_Dragging = false;
        }

        protected override void OnEnable() { Hook(true); }

        protected override void OnDisable() { Hook(false); m_Dragging = false; }

        protected virtual void LateUpdate() { if (m_Content != null) Refresh(); }

        void Refresh()
        {
            var now = (m_Content.anchoredPosition, m_Content.rect.size, viewRect.rect.size);
            if (now.Equals(m_Prev)) return;
            m_Prev = now;
            Vector2 p = normalizedPosition, view = viewRect.rect.size, c = m_Content.rect.size;
            m_Syncing = true;
            if (m_HorizontalScrollbar) { m_HorizontalScrollbar.size = c.x > 0 ? view.x / c.x : 1; m_HorizontalScrollbar.value = p.x; }
            if (m_VerticalScrollbar) { m_VerticalScrollbar.size = c.y > 0 ? view.y / c.y : 1; m_VerticalScrollbar.value = p.y; }
            m_Syncing = false;
            m_OnValueChanged.Invoke(p);
        }

        void Hook(bool on)
        {
            if (m_HorizontalScrollbar) { m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontal); if (on) m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontal); }
            if (m_VerticalScrollbar) { m_VerticalScrollbar.onValueChanged.RemoveListener(SetVertical); if (on) m_VerticalScrollbar.onValueChanged.AddListener(SetVertical); }
        }

        void SetHorizontal(float value) { if (!m_Syncing) SetNormalizedPosition(value, 0); }
        void SetVertical(float value) { if (!m_Syncing) SetNormalizedPosition(value, 1); }
    }
}
