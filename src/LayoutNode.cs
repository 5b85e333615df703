using UnityEngine;

/// <summary>
/// The ScrollView layout. SetDirty lays the children that take part in layout one after another along
/// direct the way its normalized scroll position grows (left to right for Horizontal, bottom up
/// otherwise), so offset 0 shows the first, each keeping its size, after the padding and with the
/// spacing between them; Descending takes them in reverse order. Across the axis a child is placed by
/// childAlignment within the largest one, and the content is sized to hold them all.
/// </summary>
public class LayoutNode : LayoutRule
{
    public enum Order
    {
        Ascending,
        Descending
    }

    [SerializeField]
    protected Order m_Order = Order.Ascending;

    public Order order
    {
        get { return m_Order; }
        set { m_Order = value; }
    }

    public override void SetDirty()
    {
        if (!isActiveAndEnabled)
        {
            return;
        }
        CalculateUsingLayoutChildren();
        int axis = m_Direct == Direction.Horizontal ? 0 : 1;
        float pos = axis == 0 ? padding.left : padding.bottom;
        float cross = 0;
        foreach (RectTransform child in rectChildren)
        {
            cross = Mathf.Max(cross, child.rect.size[1 - axis]);
        }
        // Across a horizontal row the alignment's row counts, across a vertical column its column: 0, 0.5 or 1.
        float align = (axis == 0 ? (int)childAlignment / 3 : (int)childAlignment % 3) * 0.5f;
        for (int i = 0; i < rectChildren.Count; i++)
        {
            RectTransform child = rectChildren[m_Order == Order.Descending ? rectChildren.Count - 1 - i : i];
            Vector2 size = child.rect.size;
            child.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Left : RectTransform.Edge.Bottom, pos, size[axis]);
            child.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Top : RectTransform.Edge.Left, (axis == 0 ? padding.top : padding.left) + (cross - size[1 - axis]) * align, size[1 - axis]);
            pos += size[axis] + spacing[axis];
        }
        if (rectChildren.Count > 0)
        {
            pos -= spacing[axis];
        }
        rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, pos + (axis == 0 ? padding.right : padding.top));
        rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)(1 - axis), cross + (axis == 0 ? padding.vertical : padding.horizontal));
    }

    /// <summary>
    /// How far, in content units, the view has scrolled from the start edge (left, bottom) at a
    /// normalized offset.
    /// </summary>
    public Vector2 GetCurScrollOffest(Vector2 offest, Vector2 viewSize)
    {
        Vector2 hidden = rectTransform.rect.size - viewSize;
        return Vector2.Scale(offest, new Vector2(Mathf.Max(0, hidden.x), Mathf.Max(0, hidden.y)));
    }
}
