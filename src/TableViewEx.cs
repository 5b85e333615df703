/*
 * Builds a virtualised list or grid on a ScrollRect. Only cells whose 1-based indices fall in the
 * visible range exist at once; scrolling pools the cells that leave that range and fills the gaps,
 * either by asking script for a cell per index or by cloning m_Cell. Awake must run first: it
 * finds the ScrollRect and gets or adds the LayoutGroupEx on its content, and the size and count
 * setters write into that layout group. ReloadData takes the start index and offset from the
 * layout group, then builds cells all at once, or, on the first active load, one per frame while
 * scrolling is frozen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LuaInterface;

using Object = UnityEngine.Object;

// 基于ListView的Unity平台下的TableView实现
public class TableViewEx : ScrollViewEx, ITableViewEvent
{
    // TableViewCell对象
    [SerializeField]
    protected GameObject m_Cell;

    // LayoutGroup
    [SerializeField]
    protected LayoutGroupEx m_LayoutGroup;

    [SerializeField]
    protected int m_TotalCellCount;

    // 正在使用的Cell List
    [SerializeField]
    protected List<TableViewCell> m_UsingQueue = new List<TableViewCell>();

    // Cell尺寸
    [SerializeField]
    protected Vector2 m_CellSize = new Vector2(100f, 100f);

    /// <summary>
    /// How many cells are kept loaded at once, taken from the layout group on each reload.
    /// </summary>
    [SerializeField]
    protected int m_ShowCount;

    #region 非序列化变量

    /// <summary>
    /// Pool of deactivated cells. dequeueCell and dequeueCellLua take from its front, and
    /// RecycleCell and ReloadCells append to it.
    /// </summary>
    [NonSerialized]
    private List<TableViewCell> m_CashList = new List<TableViewCell>();

    #endregion

    #region 线程

    /// <summary>
    /// 1-based index of the first loaded cell, updated by ScrollToIndex and on every scroll change.
    /// </summary>
    [NonSerialized]
    private int startIndex = 1;

    /// <summary>
    /// True while AsyncLoadCell is running. ReloadData and UpdateLayoutGroup do nothing during that
    /// time.
    /// </summary>
    private bool bAsyncLoading = false;

    /// <summary>
    /// Set once a full load has finished. Until then scroll changes are ignored, and an active
    /// ReloadData takes the one-per-frame path.
    /// </summary>
    private bool bInitCell = false;

    #endregion

    public GameObject cell { get { return m_Cell; } set { m_Cell = value; } }

    public LayoutGroupEx layoutGroup { get { return m_LayoutGroup; } set { m_LayoutGroup = value; } }

    /// <summary>
    /// The setter writes through to layoutGroup, which must already be set; the same holds for
    /// cellSize.
    /// </summary>
    public int totalCellCount { get { return m_TotalCellCount; } set { m_TotalCellCount = value; layoutGroup.totalCount = m_TotalCellCount; } }

    public List<TableViewCell> usingQueue { get { return m_UsingQueue; } }

    public int showCount { get { return m_ShowCount; } set { m_ShowCount = value; } }

    public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; layoutGroup.cellSize = m_CellSize; } }

    public bool IsAsyncLoading { get { return bAsyncLoading; } }

    /// <summary>
    /// The ScrollRect must sit on this object with a viewport assigned, because the viewport's size
    /// becomes the view size given to the layout group.
    /// </summary>
    protected void Awake()
    {
        m_ScrollRect = this.gameObject.GetComponent<ScrollRect>();
        this.m_ScrollRect.onValueChanged.AddListener(OnScrollowValueChanged);
        this.m_ViewSize = scrollRect.viewport.rect.size;
        InitLayoutRulue();
    }

    protected override void InitLayoutRulue()
    {
        layoutGroup = m_ScrollRect.content.GetComponent<LayoutGroupEx>();
        if (layoutGroup == null)
        {
            layoutGroup = m_ScrollRect.content.gameObject.AddComponent<LayoutGroupEx>();
        }
        layoutGroup.viewSize = m_ViewSize;
        layoutGroup.layoutType = LayoutRule.LayoutType.TableView;
    }

    public void SetCellSize(Vector2 _cellSize)
    {
        cellSize = _cellSize;
    }

    /// <summary>
    /// Negative counts are logged and ignored, while zero is accepted.
    /// </summary>
    public void SetTotalCellCount(int count)
    {
        if (count < 0)
        {
            Debug.LogWarning("TableView TotalCellCount at least 1");
            return;
        }
        totalCellCount = count;
    }

    /// <summary>
    /// Resizes the viewport on both axes and informs the layout group. Cells are not rebuilt until
    /// the next reload.
    /// </summary>
    public override void SetViewSize(Vector2 size)
    {
        scrollRect.viewport.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
        scrollRect.viewport.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);

        layoutGroup.viewSize = size;
        m_ViewSize = size;
    }

    /// <summary>
    /// 设置TableView排列方向
    /// </summary>
    /// <param name="direction"></param>
    public override void SetTableViewDirection(LayoutRule.Direction direction)
    {
        // The scrolling axis and the layout group's start axis are set opposite to each other. A
        // value outside these two cases leaves the ScrollRect unchanged but is still stored.
        switch (direction)
        {
            case LayoutRule.Direction.Horizontal:
                this.scrollRect.vertical = false;
                this.scrollRect.horizontal = true;
                layoutGroup.startAxis = LayoutGroupEx.Axis.Vertical;
                break;
            case LayoutRule.Direction.Vertical:
                {
                    layoutGroup.startAxis = LayoutGroupEx.Axis.Horizontal;
                    this.scrollRect.vertical = true;
                    this.scrollRect.horizontal = false;
                }
                break;
        }
        m_Direct = direction;
        layoutGroup.direct = direction;
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="isToTop">是否置顶</param>
    public override void ReloadData(bool isToTop)
    {
        // A reload requested while cells are still loading one per frame is dropped, not queued.
        if (bAsyncLoading)
            return;

        // 更新Layout参数
        layoutGroup.SetDirty();

        if (isToTop)
        {
            ResetScrollBar();
            startIndex = 1;
        }

        // 调整TableView显示Cell的起始位置
        ScrollToIndex(startIndex);
        m_ShowCount = layoutGroup.showCount;

        this._SetContentOffest();

        // 加载Cell
        if (bInitCell || !this.isActiveAndEnabled)
        {
            // Once cells have been built, or when the object is inactive and cannot start a
            // coroutine, every cell is rebuilt at once. Otherwise the first build goes one cell
            // per frame through LoadUsedCells.
            ReloadCells(isToTop);
        }
        else
        {
            LoadUsedCells();
        }
    }

    public void UpdateLayoutGroup()
    {
        if (bAsyncLoading)
        {
            return;
        }

        // 更新Layout参数
        layoutGroup.SetDirty();

        m_ShowCount = layoutGroup.showCount;
    }


    // 重用Cell
    protected TableViewCell dequeueCell()
    {
        // Returns null when the pool is empty, which tells LoadCellFormLocal to clone a new cell.
        if (m_CashList.Count <= 0)
        {
            return null;
        }

        TableViewCell item = m_CashList[0];
        m_CashList.Remove(item);

        return item;
    }

    /// <summary>
    /// Same pooling for script: it hands back the pooled GameObject so a cell-at-index callback can
    /// reuse it, and returns null when the pool is empty.
    /// </summary>
    public GameObject dequeueCellLua()
    {
        if (m_CashList.Count <= 0)
        {
            return null;
        }

        TableViewCell item = m_CashList[0];
        m_CashList.Remove(item);

        return item.gameObject;
    }

    /// <summary>
    /// Each loaded cell is reported to script as recycled, hidden and pooled, then cells from
    /// startIndex onward are created. The list is cleared after the loop instead of item by item,
    /// because changing a List inside foreach throws. Example: total 10, startIndex 8, m_ShowCount
    /// 5 gives 10 - 8 = 2 &lt; 5, so 3 cells, 8 to 10; total 0 with startIndex 1 gives 0 cells.
    /// </summary>
    public void ReloadCells(bool isToTop)
    {
        foreach (var item in m_UsingQueue)
        {
            this.tableCellRecycle(item.index);
            if (item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(false);
            }
            m_CashList.Add(item);
        }

        m_UsingQueue.Clear();

        // 加载可见Cell
        int loadCount = (m_TotalCellCount - startIndex >= m_ShowCount) ? m_ShowCount : m_TotalCellCount - startIndex + 1;
        for (int i = 0; i < loadCount; i++)
        {
            tableCellAtIndex(i + startIndex);
        }

        bInitCell = true;
    }

    /// <summary>
    /// Starts the first build as a coroutine. Scrolling is switched off and motion stopped while
    /// cells arrive, and the count uses the same formula as ReloadCells.
    /// </summary>
    public void LoadUsedCells()
    {
        m_UsingQueue.Clear();

        this.Freeze();
        int showCount = (m_TotalCellCount - startIndex) >= m_ShowCount ? m_ShowCount : m_TotalCellCount - startIndex + 1;
        scrollRect.StopMovement();
        this.bAsyncLoading = true;
        StartCoroutine(AsyncLoadCell(showCount, this.startIndex));
    }

    /// <summary>
    /// Creates one cell, then waits for the end of the frame, so a build of n cells spans n frames.
    /// Afterwards scrolling returns on the table's own axis only.
    /// </summary>
    private IEnumerator AsyncLoadCell(int count, int startIndex)
    {
        for (int i = 0; i < count; i++)
        {
            this.tableCellAtIndex(i + startIndex);
            yield return new WaitForEndOfFrame();
        }

        this.Unfreeze();
        this.bAsyncLoading = false;
        this.bInitCell = true;
    }

    protected void OnEnable()
    {
        // Deactivation stops AsyncLoadCell; the load is finished at once when the table is shown
        // again.
        if (bAsyncLoading)
        {
            this.Unfreeze();
            this.bAsyncLoading = false;
            ReloadCells(false);
        }
    }

    // 重置滚动条
    protected void ResetScrollBar()
    {
        if (scrollRect.horizontalScrollbar != null)
        {
            scrollRect.horizontalScrollbar.value = 0.0f;
        }

        if (scrollRect.verticalScrollbar != null)
        {
            scrollRect.verticalScrollbar.value = 0.0f;
        }
    }

    // 根据index 获取TableViewCell
    public TableViewCell GetCellByIndex(int index)
    {
        for (int i = 0; i < m_UsingQueue.Count; i++)
        {
            var item = m_UsingQueue[i];
            if (item.index == index)
            {
                return item;
            }
        }

        return null;
    }

    // 从缓存中取出或实例化一个TableViewCell
    protected virtual TableViewCell LoadCellFormLocal()
    {
        // A pooled cell is returned as it is, already parented. Only new clones are parented under
        // the content, with worldPositionStays false so their local layout is kept.
        var cell = dequeueCell();
        if (cell != null)
        {
            return cell;
        }

        GameObject obj = GameObject.Instantiate(m_Cell);
        cell = obj.GetComponent<TableViewCell>();

        if (cell == null)
        {
            cell = obj.AddComponent<TableViewCell>();
        }

        cell.transform.SetParent(layoutGroup.rectTransform, false);

        return cell;
    }

    #region implement ITableViewEvent

    /// <summary>
    /// When script handles TABLEVIEW_CELLATINDEX, it must return a GameObject as its first result;
    /// a TableViewCell is added if missing, and the object is parented under the content. Either
    /// way the cell gets its index, is listed as in use, is reset to unit scale and shown, and is
    /// then positioned by the layout group for that index.
    /// </summary>
    public virtual TableViewCell tableCellAtIndex(int index)
    {
        TableViewCell cell = null;
        if (m_Events.ContainsKey(HandlerEvent.TABLEVIEW_CELLATINDEX))
        {
            object[] objs = m_Events[HandlerEvent.TABLEVIEW_CELLATINDEX].Call(index);
            GameObject cellItem = (GameObject)objs[0];
            cell = cellItem.GetComponent<TableViewCell>();

            if (cell == null)
            {
                cell = cellItem.AddComponent<TableViewCell>();
            }

            cell.transform.SetParent(layoutGroup.rectTransform, false);
        }
        else
        {
            cell = LoadCellFormLocal();
        }

        if (cell == null)
        {
            Debug.LogErrorFormat("TableView load cell at index {0} fail!", index);
        }

        cell.index = index;

        m_UsingQueue.Add(cell);
        cell.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        if (!cell.gameObject.activeSelf)
        {
            cell.gameObject.SetActive(true);
        }
        // Removing before adding keeps a reused cell at exactly one tableCellTouched subscription.
        cell.onClick.RemoveListener(tableCellTouched);
        cell.onClick.AddListener(tableCellTouched);
        layoutGroup.SetCellsAlongAxis(cell, index);
        return cell;
    }

    /// <summary>
    /// Looks the cell up among the loaded ones, so the index must still be loaded when the click
    /// arrives.
    /// </summary>
    public virtual void tableCellTouched(int index)
    {
        if (this.events.ContainsKey(HandlerEvent.TABLEVIEW_TOUCHED))
        {
            GameObject cell = this.GetCellByIndex(index).gameObject;
            this.events[HandlerEvent.TABLEVIEW_TOUCHED].Call(cell, index);
        }
    }

    /// <summary>
    /// Takes effect on the next ReloadData that is not sent to the top.
    /// </summary>
    public void SetStartIndex(int index)
    {
        this.startIndex = Mathf.Clamp(index, 1, m_TotalCellCount);
    }

    // 调整TableView显示Cell的起始位置
    protected virtual int ScrollToIndex(int index)
    {
        // With no cells, the index is forced to 1, since clamping to the empty range 1..0 would
        // not give 1. The layout group returns the normalised offset in x and y, and startIndex is
        // taken from z rather than from the clamped argument.
        if (totalCellCount == 0)
        {
            index = 1;
        }
        else
        {
            index = Mathf.Clamp(index, 1, totalCellCount);
        }
        Vector3 result = layoutGroup.CalulateStartPosByIndex(index);
        contentOffest = new Vector2(result.x, result.y);

        startIndex = (int)result.z;
        return startIndex;
    }


    // 调整scrollview内容偏移
    protected override void _SetContentOffest()
    {
        if (direct == LayoutRule.Direction.Horizontal)
        {
            scrollRect.horizontalNormalizedPosition = contentOffest.x;
        }
        else if (direct == LayoutRule.Direction.Vertical)
        {
            scrollRect.verticalNormalizedPosition = contentOffest.y;
        }
    }

    /// <summary>
    /// Edit mode needs DestroyImmediate because Destroy is not allowed outside play mode. Both
    /// lists are emptied afterwards, so later loads create cells from m_Cell or from script again.
    /// </summary>
    public virtual void Clear()
    {
       
        for (int i = 0; i < m_UsingQueue.Count; i++)
        {
            var item = m_UsingQueue[i];
            if (item != null)
            {
                if (!Application.isPlaying)
                {
                    DestroyImmediate(item.gameObject);
                }
                else
                {
                    Destroy(item.gameObject);
                }
            }
        }

        for (int i = 0; i < m_CashList.Count; i++)
        {
            var item = m_CashList[i];
            if (item != null)
            {
                if (!Application.isPlaying)
                {
                    DestroyImmediate(item.gameObject);
                }
                else
                {
                    Destroy(item.gameObject);
                }
            }
        }

        m_UsingQueue.Clear();
        m_CashList.Clear();
    }

    #endregion

    // 回收TableViewCell
    private void RecycleCell(TableViewCell cell)
    {
        // Script is told while the cell still carries its index. The cell is then marked -1 and
        // pooled.
        this.tableCellRecycle(cell.index);
        m_UsingQueue.Remove(cell);
        cell.index = -1;
        if (cell.gameObject.activeSelf)
        {
            cell.gameObject.SetActive(false);
        }
        m_CashList.Add(cell);
    }

    // scroll值变化后计算Cell的index，刷新Cell
    private void OnScrollowValueChanged(Vector2 offest)
    {
        if (!bInitCell)
            return;

        this.Offest = offest;
        int showCellIndex = this.layoutGroup.OnUpdateCellByOffest(offest);

        // Example: the layout reports first visible 7, showCount 5, total 10. endIndex 11 is
        // capped to 10, cells outside 7..10 are recycled, and any of 7..10 not yet loaded are
        // created.
        int endIndex = showCellIndex + showCount - 1;
        endIndex = endIndex > totalCellCount ? totalCellCount : endIndex;

        this.startIndex = showCellIndex;

        // Walks backwards because RecycleCell removes from m_UsingQueue, and removing behind the
        // cursor leaves unvisited items in place.
        for (int i = m_UsingQueue.Count - 1; i >= 0; i--)
        {
            var item = m_UsingQueue[i];
            if (item.index > endIndex || item.index < this.startIndex)
            {
                this.RecycleCell(item);
            }
        }

        for (int i = startIndex; i <= endIndex; i++)
        {
            var cell = this.GetCellByIndex(i);
            if (cell == null)
            {
                cell = this.tableCellAtIndex(i);
            }
            else
            {
                continue;
            }

            if (cell == null)
            {
                Debug.LogError("Init cell fail!");
            }
        }
    }

    public void tableCellRecycle(int index)
    {
        if (this.m_Events.ContainsKey(HandlerEvent.TABLEVIEW_CELL_RECYCLE))
        {
            this.m_Events[HandlerEvent.TABLEVIEW_CELL_RECYCLE].Call(index);
        }
    }

    protected void Freeze()
    {
        scrollRect.horizontal = false;
        scrollRect.vertical = false;
    }

    protected void Unfreeze()
    {
        // Restores scrolling only on the table's own axis, matching SetTableViewDirection.
        scrollRect.horizontal = (this.direct == LayoutRule.Direction.Horizontal);
        scrollRect.vertical = (this.direct == LayoutRule.Direction.Vertical);
    }

    void OnDestroy()
    {
        this.events.Clear();
        this.rectChildren.Clear();
        Clear();
    }
}
