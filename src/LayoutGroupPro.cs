/*
 * Lays TableView cards along one horizontal row as a carousel: a middle band of m_TransformSum
 * cards at m_MaxScale, one card on each side of it growing or shrinking between the two scales,
 * and the remaining cards packed m_Gap apart at m_MinScale. SetDirty can derive m_Gap from the
 * free width. CaculateShowingCellCount then sets m_ShowCount and m_Climax, which getStartIndex
 * turns into the band's first slot, and the container is sized last. SetCellsAlongAxis places,
 * scales, orders and hides each card from its slot, measured in gap units against the current
 * scroll position.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutGroupPro : LayoutGroupEx
{
    /// <summary>
    /// When set, SetDirty recomputes m_Gap from the view width before counting cells.
    /// </summary>
    [SerializeField]
    public bool bIsAutoLayoutGap;

    /// <summary>
    /// Half of the show count before padding, rounded up; written by CaculateShowingCellCount and
    /// read by getStartIndex.
    /// </summary>
    [SerializeField]
    public int m_Climax = 5;

    /// <summary>
    /// Number of cards shown at full scale in the middle band.
    /// </summary>
    [SerializeField]
    protected int m_TransformSum = 3;

    /// <summary>
    /// Horizontal step between compressed cards, and the unit of a card's visual slot position.
    /// </summary>
    [SerializeField]
    private float m_Gap = 80;

    [SerializeField]
    private float m_MaxScale = 0.75f;

    [SerializeField]
    private float m_MinScale = 0.6f;

    //特殊变化item数量
    [SerializeField]
    protected int m_Leaves = 4;

    public int transSum
    {
        get
        {
            return m_TransformSum;
        }
        set
        {
            SetProperty(ref m_TransformSum, value);
        }
    }

    public float gap
    {
        get
        {
            return m_Gap;
        }
        set
        {
            SetProperty(ref m_Gap, value);
        }
    }

    public float maxScale
    {
        get
        {
            return m_MaxScale;
        }
        set
        {
            SetProperty(ref m_MaxScale, value);
        }
    }

    public float minScale
    {
        get
        {
            return m_MinScale;
        }
        set
        {
            SetProperty(ref m_MinScale, value);
        }
    }

    public int leaves
    {
        get
        {
            return m_Leaves;
        }
        set
        {
            SetProperty(ref m_Leaves, value);
        }
    }

    public override Vector2 cellSize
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

    //返回全比例的基础cell size
    protected virtual Vector2 baseCellSize
    {
        get
        {
            // Example: cellSize 200 x 300 with m_MaxScale 0.75 gives 150 x 225.
            return m_CellSize * m_MaxScale;
        }
    }

    //计算容器大小
    public override void CaculateContainerContentSize()
    {
        // An empty list leaves the container size as it was.
        if (totalCount == 0)
        {
            return;
        }
        Vector2 size = Vector2.zero;
        // Up to m_TransformSum cards all sit side by side at base size.
        if (totalCount >= 1 && totalCount <= m_TransformSum)
        {
            size = new Vector2(totalCount * baseCellSize.x + (totalCount - 1) * spacing.x + padding.horizontal, cellSize.y + padding.vertical);
        }
        else if (totalCount > m_TransformSum && totalCount < m_TransformSum + 2)
        {
            size = new Vector2(m_TransformSum * baseCellSize.x + cellSize.x * m_MinScale * 2 + (totalCount - 1) * spacing.x + padding.horizontal, cellSize.y + padding.vertical);
        }
        else
        {
            // Example: m_TransformSum 3, cell width 200, scales 0.75 and 0.6, gap 80, no spacing
            // or padding, 10 cards: 450 + 80 * 5 + 240 = 1090.
            size = new Vector2(m_TransformSum * baseCellSize.x + m_Gap * (totalCount - 2 - m_TransformSum) + cellSize.x * m_MinScale * 2 + (totalCount - 1) * spacing.x + padding.horizontal, cellSize.y + padding.vertical);
        }

        rectTransform.SetSizeWithCurrentAnchors(UnityEngine.RectTransform.Axis.Horizontal, size.x);
        rectTransform.SetSizeWithCurrentAnchors(UnityEngine.RectTransform.Axis.Vertical, size.y);
    }

    //刷新每个cell的位置
    public override void SetCellsAlongAxis(TableViewCell cell, int index)
    {
        float scale = m_MinScale;
        Vector2 startOffest = CalulateStartOffest();
        float positionX = startOffest.x + (m_Gap + spacing[0]) * (index - 1);
        Vector2 offest = rectTransform.anchoredPosition;
        float visualPosition = (positionX + offest.x) / m_Gap;
        float startIndex = getStartIndex();
        float endIndex = startIndex + m_TransformSum;
        cell.transform.localScale = new Vector3(m_MaxScale, m_MaxScale, m_MaxScale);
        cell.gameObject.SetActive(true);
        if (visualPosition > -2 && visualPosition < endIndex)
        {
            // Before the band's end, later slots get higher sibling indices and draw on top.
            cell.transform.SetSiblingIndex(Mathf.CeilToInt(visualPosition) + 1);
        }

        if (visualPosition >= startIndex)
        {
            // The fractional part drives the entering card: its scale goes from m_MinScale at 0
            // toward m_MaxScale at 1, and positionX is pulled back to the start slot plus that
            // fraction of the min-scale width.
            float tVisualPosition = visualPosition - Mathf.FloorToInt(visualPosition);
            float scaleAdder = tVisualPosition * cellSize[0] * m_MinScale;
            scale = tVisualPosition * (m_MaxScale - m_MinScale) + m_MinScale;
            positionX = positionX - (visualPosition - startIndex) * m_Gap + scaleAdder;
        }

        if (visualPosition >= startIndex + 1)
        {
            // t counts the whole band cards before this one, capped at m_TransformSum - 1 so cards
            // past the band start from its right edge.
            float t = visualPosition - startIndex - 1;
            if (visualPosition > startIndex + m_TransformSum)
            {
                t = m_TransformSum - 1;
            }
            positionX = positionX + scale * cellSize[0] + Mathf.FloorToInt(t) * baseCellSize[0];
            scale = m_MaxScale;
        }

        if (visualPosition > endIndex)
        {
            // Past the end index the sibling order is reversed, so cards nearer the band draw over
            // those further right.
            cell.transform.SetSiblingIndex(m_ShowCount - Mathf.CeilToInt(visualPosition));
            float tVisualPosition = visualPosition - Mathf.FloorToInt(visualPosition);
            float xAdder = 0;
            if (tVisualPosition == 0f)
            {
                xAdder = baseCellSize[0];
            }
            else
            {
                xAdder = (1 - tVisualPosition) * cellSize[0] * m_MinScale / m_Gap;
            }
            scale = (1 - tVisualPosition) * (m_MaxScale - m_MinScale) + m_MinScale;
            positionX = positionX + xAdder;
        }

        if (visualPosition >= endIndex + 1)
        {
            // Beyond the band's right-hand neighbour, each further slot adds one m_Gap, back to
            // compressed spacing.
            float xAdder = (Mathf.CeilToInt(visualPosition) - visualPosition) * (baseCellSize[0] - m_Gap);
            float scaleAdder = Mathf.CeilToInt(visualPosition - endIndex - 1);
            positionX = positionX + xAdder + scaleAdder * m_Gap;
            scale = m_MinScale;
        }

        if (visualPosition > showCount && cell.gameObject.activeSelf)
        {
            cell.gameObject.SetActive(false);
        }

        cell.transform.localScale = new Vector3(scale, scale, 1);
        // The width passed is the scaled width; every card sits at top inset 0 with base height.
        SetChildAlongAxis(cell.transform as RectTransform, 0, positionX, cellSize[0] * scale);
        SetChildAlongAxis(cell.transform as RectTransform, 1, 0, baseCellSize[1]);

    }

    //设置是否需要刷新
    public override void SetDirty()
    {
        // Outside play mode a CardList layout rebuilds allChildren. AutoLayoutGap must come before
        // CaculateShowingCellCount, whose last case divides by m_Gap. The show count sets
        // m_Climax, which getStartIndex reads during placement.
        if (layoutType == LayoutType.CardList && !Application.isPlaying)
        {
            CalculateLayoutChildren();
        }
        CalculateUsingLayoutChildren();
        if (bIsAutoLayoutGap)
        {
            AutoLayoutGap();
        }
        CaculateShowingCellCount();
        CaculateContainerContentSize();
    }

    /// <summary>
    /// Fills allChildren with every RectTransform child, active or not, without layout-ignore
    /// checks; m_RectChildren is left as it was and the base version is not called.
    /// </summary>
    public override void CalculateLayoutChildren()
    {
        allChildren.Clear();
        for (int i = 0; i < rectTransform.childCount; i++)
        {
            RectTransform child = rectTransform.GetChild(i) as RectTransform;
            if (child == null)
                continue;

            allChildren.Add(child);
        }
    }

    //根据偏移计算第一个在屏幕内的Cell的index
    public override int OnUpdateCellByOffest(Vector2 offest)
    {
        Vector2 index = GetCurScrollPerIndex();
        if (showCount >= totalCount)
        {
            return 1;
        }
        else
        {
            int curIndex = Mathf.FloorToInt(Mathf.Abs(index.x));
            curIndex = Mathf.Clamp(curIndex, 1, totalCount);
            return curIndex;
        }
    }

    private Vector2 GetCurScrollPerIndex()
    {
        Vector2 curIndex = Vector2.zero;
        Vector2 startOffest = CalulateStartOffest();
        // The count is zero or negative while the content is shifted left, so the caller takes its
        // absolute value. Example: anchored x -250, start offset 10, gap 80, no spacing give
        // ceil(-3.25) = -3.
        int cellOffestX = Mathf.CeilToInt((Mathf.Min(0, rectTransform.anchoredPosition.x) - startOffest.x) / (m_Gap + spacing.x));
        curIndex.x = cellOffestX;
        return curIndex;
    }

    //计算容器中左上角的第一个起始位置
    protected virtual Vector2 CalulateStartOffest()
    {
        var allCellSize = new Vector2(totalCount * cellSize.x * m_MinScale + (totalCount - 1) * spacing.x,
            baseCellSize.y);
        var startOffest = new Vector2(GetStartOffset(0, allCellSize.x), GetStartOffset(1, allCellSize.y));

        return startOffest;
    }

    //计算需要显示的最大数量的cell个数
    public override int CaculateShowingCellCount()
    {
        float containerWidth = viewSize.x;
        float width = containerWidth - padding.horizontal;

        //1- 判断是否小于一张纸
        if (width <= baseCellSize.x)
        {
            // The cases are separate ifs; a width at or below one card keeps 3, because the next
            // case needs more than one card's width.
            m_ShowCount = 3;
        }

        //2- 判断在一排内就摆列的下拥有变形的cell的情况
        float totalUnZoomWidth = (baseCellSize.x + m_Spacing.x) * m_TransformSum;
        if (width <= totalUnZoomWidth)
        {
            if (width > baseCellSize.x)
            {
                m_ShowCount = Mathf.CeilToInt(width / (baseCellSize[0] + m_Spacing.x)) + 1;//1为左右两个
            }
        }

        //3- 判断是否出现了变形的cell但两张纸很少或极少时
        float totalZoomWidth = totalUnZoomWidth + (m_MinScale * cellSize.x + m_Spacing.x) * 2;
        if (width > totalUnZoomWidth && width < totalZoomWidth)
        {
            m_ShowCount = m_TransformSum + 2 + 2;//2为变形纸的左右两张
        }

        //4- 判断不变形的纸超过一张时
        if (width > totalZoomWidth)
        {
            m_ShowCount = m_TransformSum + 2 + Mathf.CeilToInt((width - totalZoomWidth) / (m_Gap + m_Spacing.x));//2为变形纸的左右两张
        }

        int leftValue = m_ShowCount % 2;
        int nowValue = m_ShowCount / 2;
        // Half the count rounded up: 9 gives 5.
        m_Climax = leftValue == 0 ? nowValue : nowValue + 1;

        m_ShowCount = m_ShowCount + 2;//2为左右两张
        return m_ShowCount + 2;//+2为屏幕上左右两张隐藏cell
    }

    //根据变形cell的个数，计算需要的间距
    protected virtual void AutoLayoutGap()
    {
        float containerWidth = viewSize.x - (m_TransformSum * baseCellSize[0] + 2f * cellSize[0] * m_MinScale + (m_TransformSum + 1) * m_Spacing.x);

        if (containerWidth <= 0)
        {
            m_Gap = 50;
            return;
        }

        m_Leaves = Mathf.Max(1, m_Leaves / 2);
        // Rounds the leaf count down to even, so the gap splits evenly on both sides; 5 becomes 4.
        // A value under 2 becomes 2, one leaf each side.
        m_Leaves = m_Leaves * 2;

        m_Gap = containerWidth / m_Leaves;
    }

    private float getStartIndex()
    {
        float containerWidth = viewSize.x - (m_TransformSum * baseCellSize[0] + 2f * cellSize[0] * m_MinScale + (m_TransformSum + 1) * m_Spacing.x);

        if (containerWidth <= 0)
        {
            return 0;
        }
        return m_Climax - Mathf.CeilToInt(m_TransformSum / 2f) - 1;
    }
}
