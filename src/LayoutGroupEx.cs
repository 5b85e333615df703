/*
 * Arranges the RectTransform children of a UI container in a grid and sizes the container to fit
 * it. The start corner, the fill axis and the column or row count can all be set. For ordinary
 * layouts SetDirty collects the children, sizes the container and positions every child. For the
 * TableView layout type it only works out how many cells must exist to cover the view and sizes
 * the container; each cell is then placed through SetCellsAlongAxis by its 1-based index.
 * GetFullCellColAndRow fills Row, Col and the clamped actualCellCount fields that the placement,
 * start-offset and scroll methods read, so it must run (through CaculateContainerContentSize)
 * before them. Further methods convert between scroll position and cell index, and detect
 * overscroll past the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LayoutGroupEx : LayoutRule
{
    /// <summary>
    /// The value is read as a 2x2 index: value % 2 is 1 for a right-hand start and value / 2 is 1
    /// for a bottom start, which mirrors the grid on that axis.
    /// </summary>
    public enum Corner
    {
        UpperLeft = 0,
        UpperRight = 1,
        LowerLeft = 2,
        LowerRight = 3
    }

    /// <summary>
    /// Horizontal fills a row before starting the next (x = i % line length); Vertical fills a
    /// column first.
    /// </summary>
    public enum Axis
    {
        Horizontal = 0,
        Vertical = 1
    }

    /// <summary>
    /// Flexible derives the count from the view size; the other two fix the column or row count to
    /// m_ConstraintCount.
    /// </summary>
    public enum Constraint
    {
        Flexible = 0,
        FixedColumnCount = 1,
        FixedRowCount = 2
    }

    [SerializeField]
    protected Corner m_StartCorner;

    [SerializeField]
    protected Axis m_StartAxis;

    [SerializeField]
    protected Constraint m_Constraint;

    [SerializeField]
    protected Vector2 m_CellSize = new Vector2(100, 100);

    [SerializeField]
    protected int m_ConstraintCount = 2;

    /// <summary>
    /// Visible area used for the column, row and show-count maths; outside TableView layouts
    /// GetFullCellColAndRow overwrites it with m_Rect.sizeDelta.
    /// </summary>
    [SerializeField]
    protected Vector2 m_ViewSize = Vector2.zero;

    /// <summary>
    /// Number of cells to lay out; outside TableView layouts it is overwritten with the collected
    /// child count.
    /// </summary>
    [SerializeField]
    protected int m_TotalCount;

    /// <summary>
    /// Number of cells needed to cover the view; CaculateShowingCellCount writes this field
    /// directly, capped at totalCount.
    /// </summary>
    [SerializeField]
    protected int m_ShowCount = 2;

    /// <summary>
    /// Extent of the grid actually occupied after clamping to totalCount, set by
    /// GetFullCellColAndRow; used to mirror positions for right or bottom starts and to size the
    /// block that the start offset aligns.
    /// </summary>
    protected int actualCellCountX = 0;
    protected int actualCellCountY = 0;

    public Corner startCorner
    {
        get
        {
            return m_StartCorner;
        }
        set
        {
            SetProperty(ref m_StartCorner, value);
        }
    }

    public Axis startAxis
    {
        get
        {
            return m_StartAxis;
        }
        set
        {
            SetProperty(ref m_StartAxis, value);
        }
    }

    public virtual Vector2 cellSize
    {
        get
        {
            return m_CellSize;
        }
        set
        {
            SetProperty(ref m_CellSize, value);
        }
    }

    public Constraint constraint
    {
        get
        {
            return m_Constraint;
        }
        set
        {
            SetProperty(ref m_Constraint, value);
        }
    }

    public int constraintCount
    {
        get
        {
            return m_ConstraintCount;
        }
        set
        {
            // Kept at 1 or more because it divides totalCount in the grid maths.
            SetProperty(ref m_ConstraintCount, Mathf.Max(1, value));
        }
    }

    public Vector2 viewSize
    {
        get
        {
            return m_ViewSize;
        }
        set
        {
            SetProperty(ref m_ViewSize, value);
        }
    }

    public int totalCount
    {
        get
        {
            return m_TotalCount;
        }
        set
        {
            SetProperty(ref m_TotalCount, Mathf.Max(0, value));
        }
    }

    public int showCount
    {
        get
        {
            return m_ShowCount;
        }
        set
        {
            SetProperty(ref m_ShowCount, Mathf.Max(0, value));
        }
    }

    /// <summary>
    /// Rebuilds m_RectChildren from the direct RectTransform children, skipping inactive ones when
    /// m_IgnoreUnActive is set. A child with no ILayoutIgnorer is kept. A child with ignorers is
    /// kept if at least one of them has ignoreLayout false, and dropped when all of them ignore
    /// layout.
    /// </summary>
    public override void CalculateLayoutChildren()
    {
        base.CalculateLayoutChildren();
        m_RectChildren.Clear();
        for (int i = 0; i < rectTransform.childCount; i++)
        {
            RectTransform child = rectTransform.GetChild(i) as RectTransform;
            if (child == null || (m_IgnoreUnActive && !child.gameObject.activeInHierarchy))
                continue;


            var ignore = new List<Component>();
            child.GetComponents(typeof(ILayoutIgnorer), ignore);

            if (ignore.Count == 0)
            {
                m_RectChildren.Add(child);
                continue;
            }

            for (int j = 0; j < ignore.Count; j++)
            {
                var ignorer = (ILayoutIgnorer)ignore[j];
                if (ignorer.ignoreLayout)
                    continue;

                m_RectChildren.Add(child);
                break;
            }
            ignore.Clear();
        }
    }

    /// <summary>
    /// Reparents the item without keeping its world position (SetParent with false) and moves it to
    /// the given sibling index, which sets its place in the child order the layout reads; a null
    /// item returns null and changes nothing.
    /// </summary>
    public virtual RectTransform InsertContent(RectTransform item, int index)
    {
        if (item == null)
        {
            return null;
        }

        item.SetParent(rectTransform, false);
        item.SetSiblingIndex(index);
        return item;
    }

    //刷新布局
    public virtual void SetDirty()
    {
        // Order matters: CaculateContainerContentSize runs GetFullCellColAndRow, which sets the
        // Row, Col and actual counts that SetAllCellsAlongAxis reads. TableView cells are not
        // placed here.
        if (layoutType != LayoutType.TableView)
        {
            CalculateLayoutChildren();
            CalculateUsingLayoutChildren();
            CaculateContainerContentSize();
            SetAllCellsAlongAxis();
        }
        else
        {
            CaculateShowingCellCount();
            CaculateContainerContentSize();
        }
    }

    /// <summary>
    /// Assigns only when the value differs, by Equals, with two nulls counted as equal; nothing
    /// here re-runs the layout.
    /// </summary>
    protected void SetProperty<T>(ref T currentValue, T newValue)
    {
        if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
            return;
        currentValue = newValue;
    }

    //计算左上角的起始位置
    protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
    {
        // Adds padding to the content extent and shares out the leftover space by alignment.
        // Example: width 500, content 300, padding 10 per side, centred, gives 10 + (500 - 320) *
        // 0.5 = 100.
        float requiredSpace = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
        float availableSpace = rectTransform.rect.size[axis];
        float surplusSpace = availableSpace - requiredSpace;
        float alignmentOnAxis = 0;
        if (axis == 0)
        {
            // The alignment's integer value is read as a 3x3 grid: % 3 picks the column and / 3
            // the row, each giving 0, 0.5 or 1 of the surplus; value 5 gives 1 horizontally and
            // 0.5 vertically.
            alignmentOnAxis = ((int)childAlignment % 3) * 0.5f;
        }
        else
        {
            alignmentOnAxis = ((int)childAlignment / 3) * 0.5f;
        }

        // A negative surplus (content larger than the rect) puts the start before the padding edge
        // for any alignment other than left or top.
        return (axis == 0 ? padding.left : padding.top) + surplusSpace * alignmentOnAxis;
    }

    public virtual void CaculateContainerContentSize()
    {
        // Also updates Row, Col and the actual counts as a side effect.
        var colAndRow = GetFullCellColAndRow();
        // n cells take n sizes, n - 1 spacings and the padding: 3 columns of 100 with spacing 10
        // and padding 20 in total give 300 + 20 + 20 = 340.
        var size = new Vector2(colAndRow.x * cellSize.x + (colAndRow.x - 1) * spacing.x + padding.horizontal, (colAndRow.y * cellSize.y) + (colAndRow.y - 1) * spacing.y + padding.vertical);
        // The axis that does not scroll is stretched to at least the view size, so a narrow grid
        // still spans the view across.
        if (m_Direct == Direction.Vertical)
        {
            if (viewSize.x > size.x)
            {
                size.x = viewSize.x;
            }
        }
        else if (m_Direct == Direction.Horizontal)
        {
            if (viewSize.y > size.y)
            {
                size.y = viewSize.y;
            }
        }

        rectTransform.SetSizeWithCurrentAnchors(UnityEngine.RectTransform.Axis.Horizontal, size.x);
        rectTransform.SetSizeWithCurrentAnchors(UnityEngine.RectTransform.Axis.Vertical, size.y);
    }

    /// <summary>
    /// Counts the cells needed to cover the view. The scrolling axis uses a ceiling plus one extra
    /// line, so partly visible lines at both ends stay covered while scrolling. The other axis uses
    /// the fixed count or the floor of what fits. The product is capped at totalCount and stored in
    /// m_ShowCount directly, bypassing the setter.
    /// </summary>
    public virtual int CaculateShowingCellCount()
    {
        float containerWidth = viewSize.x;
        float containerHeight = viewSize.y;
        int col = 1;
        int row = 1;
        if (m_Constraint == Constraint.FixedColumnCount)
        {
            col = m_ConstraintCount;
            if (m_Direct == Direction.Vertical)
            {
                // Example: view height 500, no padding, cell 100, spacing 10 gives ceil(510.001 /
                // 110) = 5, plus 1 = 6 rows.
                row = Mathf.Max(1, Mathf.CeilToInt(((containerHeight - padding.vertical + spacing.y + 0.001f) / (cellSize.y + spacing.y)))) + 1;
            }
            else
            {
                // When not scrolling vertically, rows are all the rows totalCount needs, so every
                // cell is counted.
                row = Mathf.CeilToInt(totalCount * 1f / col);
            }
        }
        else if (m_Constraint == Constraint.FixedRowCount)
        {
            row = m_ConstraintCount;

            if (m_Direct == Direction.Horizontal)
            {
                col = Mathf.Max(1, Mathf.CeilToInt(((containerWidth - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)))) + 1;
            }
            else
            {
                col = Mathf.CeilToInt(totalCount * 1f / row);

            }
        }
        else
        {
            if (direct == Direction.Vertical)
            {
                // Adding one spacing lets the last cell drop its trailing gap: width 330, cell
                // 100, spacing 10 gives floor(339.999 / 110) = 3 columns.
                col = Mathf.Max(1, Mathf.FloorToInt(((containerWidth - padding.horizontal + spacing.x - 0.001f) / (cellSize.x + spacing.x))));
                row = Mathf.Max(1, Mathf.CeilToInt(((containerHeight - padding.vertical + spacing.y + 0.001f) / (cellSize.y + spacing.y)))) + 1;

            }
            else if (direct == Direction.Horizontal)
            {
                row = Mathf.Max(1, Mathf.FloorToInt(((containerHeight - padding.vertical + spacing.y - 0.001f) / (cellSize.y + spacing.y))));
                col = Mathf.Max(1, Mathf.CeilToInt(((containerWidth - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)))) + 1;

            }
            else
            {
                col = Mathf.Max(1, Mathf.FloorToInt(((containerWidth - padding.horizontal + spacing.x - 0.001f) / (cellSize.x + spacing.x))));
                row = Mathf.Max(1, Mathf.FloorToInt(((containerHeight - padding.vertical + spacing.y + 0.001f) / (cellSize.y + spacing.y)))) + 1;
            }
        }


        // Example: 3 columns by 6 rows give 18, which a totalCount of 12 caps to 12.
        int clearCount = col * row;
        m_ShowCount = clearCount > totalCount ? totalCount : clearCount;
        return m_ShowCount;
    }

    //刷新每一个cell的位置
    public virtual void SetCellsAlongAxis(TableViewCell cell, int index)
    {
        int cellsPerMainAxis = 0;
        if (startAxis == Axis.Horizontal)
        {
            cellsPerMainAxis = Row;
        }
        else
        {
            cellsPerMainAxis = Col;
        }

        int cornerX = ((int)startCorner) % 2;
        int cornerY = ((int)startCorner) / 2;
        Vector2 startOffest = CalulateStartOffest();
        int elementIndex = index - 1;
        int positionX;
        int positionY;
        if (startAxis == Axis.Horizontal)
        {
            positionX = elementIndex % cellsPerMainAxis;
            positionY = elementIndex / cellsPerMainAxis;
        }
        else
        {
            positionX = elementIndex / cellsPerMainAxis;
            positionY = elementIndex % cellsPerMainAxis;
        }

        if (cornerX == 1)
        {
            positionX = actualCellCountX - 1 - positionX;
        }
        if (cornerY == 1)
        {
            positionY = actualCellCountY - 1 - positionY;
        }
        RectTransform rect = cell.GetComponent<RectTransform>();
        SetChildAlongAxis(rect, 0, startOffest.x + ((cellSize[0] + spacing[0]) * positionX), cellSize[0]);
        SetChildAlongAxis(rect, 1, startOffest.y + ((cellSize[1] + spacing[1]) * positionY), cellSize[1]);
    }

    /// <summary>
    /// Applies the placement of SetCellsAlongAxis to every collected child by its 0-based order in
    /// rectChildren; relies on the Row, Col and actual counts already set by GetFullCellColAndRow.
    /// </summary>
    protected void SetAllCellsAlongAxis()
    {
        int cellsPerMainAxis = 0;
        if (startAxis == Axis.Horizontal)
        {
            cellsPerMainAxis = Row;
        }
        else
        {
            cellsPerMainAxis = Col;
        }

        int cornerX = ((int)startCorner) % 2;
        int cornerY = ((int)startCorner) / 2;
        Vector2 startOffest = CalulateStartOffest();
        for (int i = 0; i < rectChildren.Count; i++)
        {
            int positionX;
            int positionY;
            if (startAxis == Axis.Horizontal)
            {
                positionX = i % cellsPerMainAxis;
                positionY = i / cellsPerMainAxis;
            }
            else
            {
                positionX = i / cellsPerMainAxis;
                positionY = i % cellsPerMainAxis;
            }

            if (cornerX == 1)
            {
                // Mirrors within the clamped grid, as SetCellsAlongAxis and the start offset do.
                positionX = actualCellCountX - 1 - positionX;
            }
            if (cornerY == 1)
            {
                positionY = actualCellCountY - 1 - positionY;
            }
            SetChildAlongAxis(rectChildren[i], 0, startOffest.x + ((cellSize[0] + spacing[0]) * positionX), cellSize[0]);
            SetChildAlongAxis(rectChildren[i], 1, startOffest.y + ((cellSize[1] + spacing[1]) * positionY), cellSize[1]);
        }
    }

    /// <summary>
    /// Axis 0 insets from the parent's left edge and axis 1 from its top edge, so larger y
    /// positions lie further down; a null rect is skipped.
    /// </summary>
    protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
    {
        if (rect == null)
            return;

        rect.SetInsetAndSizeFromParentEdge(
            axis == 0 ?
            RectTransform.Edge.Left : RectTransform.Edge.Top,
            pos, size);
    }

    /// <summary>
    /// Works out the full grid for totalCount cells and returns it as (columns, rows). Outside
    /// TableView layouts it first overwrites totalCount and viewSize from the children and m_Rect.
    /// It also stores the occupied extent in actualCellCountX/Y and writes Row and Col, which later
    /// placement and scroll maths read.
    /// </summary>
    protected Vector2 GetFullCellColAndRow()
    {
        if (layoutType != LayoutType.TableView)
        {
            totalCount = rectChildren.Count;
            viewSize = m_Rect.sizeDelta;
        }

        float containerWidth = viewSize.x;
        float containerHeight = viewSize.y;
        int col = 1;
        int row = 1;
        if (m_Constraint == Constraint.FixedColumnCount)
        {
            col = m_ConstraintCount;
            // The small subtraction stops float error from rounding an exact quotient up: 6 cells
            // in 2 columns give ceil(2.999) = 3 rows.
            row = Mathf.CeilToInt((totalCount * 1.0f / col) - 0.001f);
        }
        else if (m_Constraint == Constraint.FixedRowCount)
        {
            row = m_ConstraintCount;
            col = Mathf.CeilToInt((totalCount * 1.0f / row) - 0.001f);
        }
        else
        {
            if (direct == Direction.Vertical)
            {
                // A step of zero or less cannot be divided by; one unbounded column then leaves
                // all cells in a single row.
                if (cellSize.x + spacing.x <= 0)
                    col = int.MaxValue;
                else
                    col = Mathf.Max(1, Mathf.FloorToInt(((containerWidth - padding.horizontal + spacing.x - 0.001f) / (cellSize.x + spacing.x))));
                row = Mathf.CeilToInt(totalCount * 1f / col);
            }
            else if (direct == Direction.Horizontal)
            {
                if (cellSize.y + spacing.y <= 0)
                    row = int.MaxValue;
                else
                    row = Mathf.Max(1, Mathf.FloorToInt(((containerHeight - padding.vertical + spacing.y - 0.001f) / (cellSize.y + spacing.y))));
                col = Mathf.CeilToInt(totalCount * 1f / row);
            }
            else
            {
                if (cellSize.x + spacing.x <= 0)
                    col = int.MaxValue;
                else
                    col = Mathf.Max(1, Mathf.FloorToInt(((containerWidth - padding.horizontal + spacing.x - 0.001f) / (cellSize.x + spacing.x))));
                row = Mathf.CeilToInt(totalCount * 1f / col);
            }
        }

        int cellsPerMainAxis = 0;
        if (startAxis == Axis.Horizontal)
        {
            cellsPerMainAxis = col;
            // Clamping shrinks the grid to what is filled: 4 columns with 3 cells give
            // actualCellCountX 3 and actualCellCountY 1, so mirroring and alignment use the real
            // block.
            actualCellCountX = Mathf.Clamp(col, 1, totalCount);
            actualCellCountY = Mathf.Clamp(row, 1, Mathf.CeilToInt(totalCount * 1f / cellsPerMainAxis));
        }
        else
        {
            cellsPerMainAxis = row;
            actualCellCountY = Mathf.Clamp(row, 1, totalCount);
            actualCellCountX = Mathf.Clamp(col, 1, Mathf.CeilToInt(totalCount * 1f / cellsPerMainAxis));
        }

        // The names cross over: Col receives the row count and Row the column count.
        Col = row;
        Row = col;
        return new Vector2(col, row);
    }

    /// <summary>
    /// Aligns the occupied block (actual counts, not the full grid) inside the rect, so it needs
    /// the actual counts from GetFullCellColAndRow.
    /// </summary>
    protected virtual Vector2 CalulateStartOffest()
    {
        var allCellSize = new Vector2(actualCellCountX * cellSize.x + (actualCellCountX - 1) * spacing.x,
            actualCellCountY * cellSize.y + (actualCellCountY - 1) * spacing.y);
        var startOffest = new Vector2(GetStartOffset(0, allCellSize.x), GetStartOffset(1, allCellSize.y));

        return startOffest;
    }


    //根据当前滚动偏移，返回索引
    public virtual int OnUpdateCellByOffest(Vector2 offest)
    {
        Vector2 index = GetCurScrollPerLineIndex();
        if (showCount >= totalCount)
        {
            return 1;
        }
        else
        {
            int curIndex = 0;
            switch (direct)
            {
                case Direction.Horizontal:
                    curIndex = (int)(Col * index.x + index.y) + 1;
                    break;
                case Direction.Vertical:
                    curIndex = (int)(Row * index.y + index.x) + 1;
                    break;
                case Direction.All:
                    curIndex = (int)(Row * index.y + index.x) + 1;
                    break;
            }

            curIndex = Mathf.Clamp(curIndex, 1, totalCount);
            return curIndex;
        }
    }

    //返回scrollrect的滚动目标百分比
    public virtual Vector3 CalulateStartPosByIndex(int index)
    {
        int cellsPerMainAxis = 0;
        float depthCount = 1;

        if (startAxis == Axis.Horizontal)
        {
            cellsPerMainAxis = Row;
        }
        else
        {
            cellsPerMainAxis = Col;
        }

        int cornerX = ((int)startCorner) % 2;
        int cornerY = ((int)startCorner) / 2;
        int elementIndex = index - 1;
        int positionX;
        int positionY;
        if (startAxis == Axis.Horizontal)
        {
            positionX = elementIndex % cellsPerMainAxis;
            positionY = elementIndex / cellsPerMainAxis;
        }
        else
        {
            positionX = elementIndex / cellsPerMainAxis;
            positionY = elementIndex % cellsPerMainAxis;
        }
        int dirX = positionX;
        int dirY = positionY;
        if (cornerX == 1)
        {
            dirX = actualCellCountX - positionX;
        }
        if (cornerY == 1)
        {
            dirY = actualCellCountY - positionY;
        }
        Vector2 scrollPos = Vector2.zero;
        float cotiner = 1;
        int leftCell = 0;

        if (direct == Direction.Horizontal)
        {
            scrollPos.y = 0;
            // cotiner is how many cells the view holds: visible lines times cells per line.
            cotiner = viewSize.x / (cellSize.x + spacing.x) * cellsPerMainAxis;
            if (m_TotalCount < cotiner)
            {
                index = 1;
            }
            else
            {
                index = Mathf.Min(index, Mathf.CeilToInt(m_TotalCount - cotiner) + 1);
            }
            // The target is capped at the last start that still fills the view. Integer division
            // in (index - 1) / cellsPerMainAxis * cellsPerMainAxis snaps it to the start of its
            // line before it is divided by the scrollable cell count. A right-start list runs from
            // 1 to 0, so the fraction is inverted.
            if (cornerX == 1)
                scrollPos.x = 1 - (index - 1) / cellsPerMainAxis * cellsPerMainAxis * 1f / (m_TotalCount - cotiner);
            else
                scrollPos.x = (index - 1) / cellsPerMainAxis * cellsPerMainAxis * 1f / (m_TotalCount - cotiner);
            // depthCount is the first cell of the target column; when fewer than cap cells remain
            // after it, it is pulled back to m_TotalCount - cap.
            depthCount = positionX * actualCellCountY + 1;
            leftCell = m_TotalCount - (int)depthCount;
            int cap = Mathf.CeilToInt(viewSize.x / (cellSize.x + spacing.x)) * actualCellCountY - 1;
            if (leftCell < cap && m_TotalCount > cap)
            {
                depthCount = m_TotalCount - cap;
            }
        }
        else if (direct == Direction.Vertical)
        {
            scrollPos.x = 0;
            // Example: 2 cells per line, view 550, step 110 give cotiner 10; with 30 cells, index
            // 9 snaps to 8 and 8 / 20 = 0.4.
            cotiner = viewSize.y / (cellSize.y + spacing.y) * cellsPerMainAxis;
            if (m_TotalCount < cotiner)
            {
                index = 1;
            }
            else
            {
                index = Mathf.Min(index, Mathf.CeilToInt(m_TotalCount - cotiner) + 1);
            }

            // A ScrollRect's vertical value 1 is the top, so a top-start list inverts the
            // fraction: 0.4 becomes 0.6.
            if (cornerY == 1)
                scrollPos.y = (index - 1) / cellsPerMainAxis * cellsPerMainAxis * 1f / (m_TotalCount - cotiner);
            else
                scrollPos.y = 1 - (index - 1) / cellsPerMainAxis * cellsPerMainAxis * 1f / (m_TotalCount - cotiner);

            depthCount = positionY * actualCellCountX + 1;
            leftCell = m_TotalCount - (int)depthCount;
            int cap = Mathf.CeilToInt(viewSize.y / (cellSize.y + spacing.y)) * actualCellCountX - 1;
            if (leftCell < cap && m_TotalCount > cap)
            {
                //因为改为动态计算showCount，某些cell的进入屏幕受到showCount影响,cell变少时,会出现先位置错误的情况,此为修正
                depthCount = m_TotalCount - cap;
            }
        }

        return new Vector3(scrollPos.x, scrollPos.y, depthCount);
    }

    /// <summary>
    /// Turns the content's anchoredPosition into the number of whole lines scrolled out of view.
    /// Only x is filled for Horizontal, only y for Vertical, and both for All.
    /// </summary>
    private Vector2 GetCurScrollPerLineIndex()
    {
        Vector2 curIndex = Vector2.zero;
        Vector2 startOffest = CalulateStartOffest();
        int cornerX = ((int)startCorner) % 2;
        int cornerY = ((int)startCorner) / 2;

        float leftWidth = Mathf.Max(0, rectTransform.rect.width - viewSize.x + rectTransform.anchoredPosition.x - startOffest.x);
        // A left start counts from how far the content has moved left (negative x); a right start
        // measures from the opposite end, using the rect width beyond the view.
        int cellOffestX = cornerX == 1 ? Mathf.FloorToInt(leftWidth / (cellSize.x + spacing.x)) : Mathf.FloorToInt(Mathf.Abs(Mathf.Min(0, rectTransform.anchoredPosition.x) + startOffest.x) / (cellSize.x + spacing.x));
        float leftHeight = Mathf.Max(0, rectTransform.rect.height - viewSize.y - rectTransform.anchoredPosition.y - startOffest.y);
        // Top-start example: anchored y 350, start offset 10, step 110 give floor(340 / 110) = 3
        // lines.
        int cellOffestY = cornerY == 1 ? Mathf.FloorToInt(leftHeight / (cellSize.y + spacing.y)) : Mathf.FloorToInt((Mathf.Max(0, rectTransform.anchoredPosition.y) - startOffest.y) / (cellSize.y + spacing.y));

        switch (direct)
        {
            case Direction.Horizontal:
                curIndex.x = cellOffestX; break;
            case Direction.Vertical:
                curIndex.y = cellOffestY; break;
            case Direction.All:
                curIndex.x = cellOffestX; curIndex.y = cellOffestY; break;
        }

        return curIndex;
    }

    //检查是否滚动到了底部，具体的百分比值在ScrollRect中
    public bool CheckScrollToBottom(Vector2 offest)
    {
        float offest_t = 0;
        int cornerX = ((int)startCorner) % 2;
        int cornerY = ((int)startCorner) / 2;

        if (direct == Direction.Horizontal)
        {
            offest_t = offest.x;
            // Values beyond 0 to 1 mean the ScrollRect is pulled past its end; 0.2 is the
            // overscroll threshold. A list from the left ends at 1, one from the right at 0.
            if (cornerX == 0 && offest_t > 1.2f)
            {
                return true;
            }
            else if (cornerX == 1 && offest_t < -0.2f)
            {
                return true;
            }
        }
        else if (direct == Direction.Vertical)
        {
            offest_t = offest.y;
            // Vertical values run from 1 at the top, so a bottom-start list ends at 1 and a
            // top-start list at 0.
            if (cornerY == 1 && offest_t > 1.2f)
            {
                return true;
            }
            else if (cornerY == 0 && offest_t < -0.2f)
            {
                return true;
            }
        }
        return false;
    }
}
