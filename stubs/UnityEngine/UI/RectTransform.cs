// Stand-in for the engine's RectTransform, RectOffset and TextAnchor. The rect of a RectTransform follows
// from its anchors in the parent's rect, sizeDelta and pivot; anchoredPosition places its pivot from the
// anchor point. A RectTransform whose parent is not one is a root and stands for the screen: its lower-left
// corner is the screen's (0,0), and screen points below it follow from the positions and local scales (no
// rotation). localPosition is kept apart from anchoredPosition (only its z is anchoredPosition3D.z).
using System;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition { get; set; }

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z); }
            set { anchoredPosition = value; localPosition.z = value.z; }
        }

        internal override void CopyTransform(Transform other)
        {
            base.CopyTransform(other);
            anchoredPosition = other.localPosition;
        }

        Rect parentRect { get { return m_Parent is RectTransform p ? p.rect : new Rect(); } }

        public Rect rect
        {
            get
            {
                Vector2 size = Vector2.Scale(anchorMax - anchorMin, parentRect.size) + sizeDelta;
                return new Rect(-Vector2.Scale(pivot, size), size);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 d = sizeDelta;
            d[i] = size - parentRect.size[i] * (anchorMax[i] - anchorMin[i]);
            sizeDelta = d;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int i = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            Vector2 min = anchorMin, max = anchorMax, d = sizeDelta, p = anchoredPosition;
            min[i] = max[i] = end ? 1 : 0;
            d[i] = size;
            p[i] = end ? -inset - size * (1 - pivot[i]) : inset + size * pivot[i];
            anchorMin = min; anchorMax = max; sizeDelta = d; anchoredPosition = p;
        }

        /// <summary>A point of this rect's space in screen space.</summary>
        internal Vector2 ToScreen(Vector2 point)
        {
            if (!(m_Parent is RectTransform p)) return point - rect.position;
            Rect pr = p.rect;
            Vector2 anchor = anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot);
            return p.ToScreen(Vector2.Scale(point, localScale) + pr.position + Vector2.Scale(anchor, pr.size) + anchoredPosition);
        }

        internal Rect screenRect
        {
            get
            {
                Rect r = rect;
                Vector2 a = ToScreen(r.position), b = ToScreen(r.position + r.size);
                return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
            }
        }
    }

    [Serializable]
    public class RectOffset
    {
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }

        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
