/*
 * Extends ScrollRect to show totalCellCount entries with only about showCount cell objects,
 * recycling cells that scroll out of view. Each cell comes from a Lua TABLEVIEW_CELLATINDEX
 * callback when one is registered; otherwise it is taken from a pool of hidden cells or made as a
 * new copy of m_Cell. LayoutGroupPro positions every cell by its index. The first ReloadData loads
 * cells one per frame with scrolling frozen; after that, reloads and scroll changes recycle and
 * refill cells in place. Freed cells go into m_CashList, and a Lua TABLEVIEW_CELL_RECYCLE callback
 * is told each freed index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class TableCardList : ScrollRect
{
	[SerializeField]
	protected GameObject m_Cell;
	
	/// <summary>
	/// Cells that currently show an index; RecycleCell and ReloadCells move them from here into
	/// m_CashList.
	/// </summary>
	[SerializeField]
	protected List<TableViewCell> m_UsingQueue = new List<TableViewCell>();
	[SerializeField]
	protected Vector2 m_CellSize = new Vector2(100, 100);
	
	/// <summary>
	/// Inactive cells waiting to be reused, taken from the front by dequeueCell and dequeueCellLua.
	/// </summary>
	[NonSerialized]
	private List<TableViewCell> m_CashList = new List<TableViewCell>();
	
	[SerializeField]
	protected LayoutGroupPro m_LayoutGroup;
	
	[SerializeField]
	protected int m_TotalCellCount;
	
	[SerializeField]
	protected int m_ShowCount;
	
	[SerializeField]
	protected Vector2 m_ViewSize = Vector2.zero;
	
	/// <summary>
	/// First visible index; indices in this class start at 1.
	/// </summary>
	[NonSerialized]
	private int startIndex = 1;
	
	[NonSerialized]
	protected Dictionary<int, LuaFunction> m_Events = new Dictionary<int, LuaFunction>();
	
	[SerializeField]
	Image m_Left;
	
	[SerializeField]
	Image m_Right;
	
	/// <summary>
	/// Last normalized scroll position, which ReloadCells uses to rebuild cells where the view
	/// currently is.
	/// </summary>
	Vector2 m_Offest = Vector2.zero;
	
	/// <summary>
	/// bAsyncLoading is true while AsyncLoadCell runs and makes ReloadData return early; bInitCell
	/// turns on once the first load ends and lets scroll changes update cells.
	/// </summary>
	bool bAsyncLoading = false;
	bool bInitCell = false;

	public bool IsAsyncLoading
	{
		get {return bAsyncLoading;}
	}

	public GameObject cell
	{
		set
		{
			m_Cell = value;
		}
		get { return m_Cell;}
	}

	public LayoutGroupPro layoutGroup
	{
		set { m_LayoutGroup = value; }
		get { return m_LayoutGroup; }
	}
	
	/// <summary>
	/// The count is also passed to layoutGroup, so that must already be assigned, which Awake does.
	/// </summary>
	public int totalCellCount
	{
		set
		{
			m_TotalCellCount = value;
			layoutGroup.totalCount = m_TotalCellCount;
		}
		get { return m_TotalCellCount; }
	}

	public List<TableViewCell> usingQueue
	{
		get { return m_UsingQueue; }
	}

	public int showCount
	{
		set
		{
			m_ShowCount = value;
		}
		get { return m_ShowCount; }
	}

	public Vector2 cellSize
	{
		set
		{
			m_CellSize = value;
			layoutGroup.cellSize = m_CellSize;
		}
		get { return m_CellSize; }
	}
	
	public Vector2 viewSize
	{
		get { return m_ViewSize; }
		set
		{
			m_ViewSize = value;
			SetViewSize(m_ViewSize);
		}
	}
	
	public Dictionary<int, LuaFunction> events
	{
		get { return m_Events; }
	}

	protected void Awake()
	{
		onValueChanged.AddListener(OnScrollowValueChanged);
		
		//init view size
		m_ViewSize = viewport.rect.size;
		
		InitLayoutRulue();
	}

	/// <summary>
	/// Finds or adds a LayoutGroupPro on the content and gives it the view size; ReloadData calls
	/// this again after reading the viewport size afresh.
	/// </summary>
	protected virtual void InitLayoutRulue()
	{
		layoutGroup = content.GetComponent<LayoutGroupPro>();
		if (layoutGroup == null)
		{
			layoutGroup = content.gameObject.AddComponent<LayoutGroupPro>();
		}
		layoutGroup.viewSize = m_ViewSize;
	}


	public virtual void SetViewSize(Vector2 size)
	{
		//set new ViewSize,if you can't see rectancle line in unity,pelease click other game object to refresh
		viewport.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
		viewport.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
		layoutGroup.viewSize = size;
		m_ViewSize = size;
	}
	
	/// <summary>
	/// Does nothing during the first asynchronous load. Otherwise it re-reads the viewport,
	/// refreshes the layout and takes showCount from the layout group, so the cell count and size
	/// set beforehand affect how many cells are shown.
	/// </summary>
	public virtual void ReloadData(bool isToTop)
	{
		if (bAsyncLoading)
		{
			return;
		}

		m_ViewSize = viewport.rect.size;
		InitLayoutRulue();
		layoutGroup.SetDirty();
		m_ShowCount = layoutGroup.showCount;
		
		// reset 
		if(isToTop) 
		{
			ResetScrollBar();
		}
		
		// reload cell
		if (bInitCell)
		{
			ReloadCells(isToTop);
		}
		else
		{
			LoadUsedCells();
		}
	}
	
	/// <summary>
	/// Sets each scrollbar that is present to 0.
	/// </summary>
	protected void ResetScrollBar()
	{
		if (horizontalScrollbar != null)
		{
			horizontalScrollbar.value = 0;
		}
		
		if (verticalScrollbar != null)
		{
			verticalScrollbar.value = 0;
		}
	}
	
	/// <summary>
	/// Moves every visible cell to the pool, hiding it and reporting its index to Lua, then
	/// rebuilds from index 1 or from the index the layout group derives from the last offset.
	/// </summary>
	public void ReloadCells(bool isToTop)
	{
		for (int i = 0; i < m_UsingQueue.Count; i++)
		{
			TableViewCell cell = m_UsingQueue[i];
			tableCellRecycle(cell.index);
			if (cell.gameObject.activeSelf)
			{
				cell.gameObject.SetActive(false);
			}
			
			// cash list
			m_CashList.Add(cell);
		}
		m_UsingQueue.Clear();

		int index = layoutGroup.OnUpdateCellByOffest(m_Offest);
		startIndex = isToTop ? 1 : index;
		
		// With 20 cells and showCount 5, a startIndex of 3 loads 5 cells (3 to 7), while a
		// startIndex of 18 loads 20-18+1 = 3 cells (18 to 20).
		int count = totalCellCount - startIndex >= m_ShowCount ? m_ShowCount : totalCellCount - startIndex + 1;
		for (int i = 0; i < count; i ++)
		{
			tableCellAtIndex(i + startIndex);
		}
	}	
	// when tableview show(may be at first) you must use this method
	public void LoadUsedCells()
	{
		// Empties the visible list, freezes both axes, stops any movement and then loads cells
		// from index 1 one at a time.
		m_UsingQueue.Clear();

		// freeze
		Freeze();
		
		// reload cell
		startIndex = 1;
	
		int count = totalCellCount - startIndex >= m_ShowCount ? m_ShowCount : totalCellCount - startIndex + 1;

		StopMovement();
		bAsyncLoading = true;
		StartCoroutine(AsyncLoadCell(count, startIndex));
	}

	/// <summary>
	/// Creates the cells for index up to index+count-1, one at each end of frame, then unfreezes
	/// the list and marks it initialized.
	/// </summary>
	IEnumerator AsyncLoadCell(int count, int index)
	{
		int idx = 0;
		while (idx < count)
		{
			tableCellAtIndex(idx + index);
			idx ++;

			yield return new WaitForEndOfFrame();
		}

		// unfreeze
		Unfreeze();
		
		bAsyncLoading = false;
		bInitCell = true;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// Deactivation stops AsyncLoadCell; the load is finished at once when the list is shown
		// again.
		if (bAsyncLoading)
		{
			Unfreeze();
			bAsyncLoading = false;
			bInitCell = true;
			ReloadCells(true);
		}
	}
	
	// add script handle
	public virtual void ScriptHandleResgister(int evt, LuaFunction func)
	{
		if (!m_Events.ContainsKey(evt))
		{
			m_Events.Add(evt, func);
		}
		else
		{
			m_Events[evt] = func;
		}
	}
	
	public virtual TableViewCell tableCellAtIndex(int index)
	{
		TableViewCell cell = null;
		
		// The handler's first return value is cast to GameObject; the object gets TableViewCell
		// and UIDragEvent if it lacks them and is parented under the layout group.
		if (m_Events.ContainsKey(HandlerEvent.TABLEVIEW_CELLATINDEX))
		{
			object[] returnValue = m_Events[HandlerEvent.TABLEVIEW_CELLATINDEX].Call(index);
			GameObject go = (GameObject) returnValue[0];
			cell = go.GetComponent<TableViewCell>();
			if (cell == null)
			{
				cell = go.AddComponent<TableViewCell>();
			}
			
			UIDragEvent dragEvent = go.GetComponent<UIDragEvent>();
			if (dragEvent == null)
			{
				go.AddComponent<UIDragEvent>();
			}
			
			// set parent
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

		// Every cell, whether from Lua, the pool or a new copy, is given its index, added to the
		// visible list, activated and positioned by the layout group.
		cell.index = index;
		
		// add to use queue
		m_UsingQueue.Add(cell);
		
		// active
		if (!cell.gameObject.activeSelf)
		{
			cell.gameObject.SetActive(true);
		}
		
		// set cell position
		layoutGroup.SetCellsAlongAxis(cell, index);
		
		return cell;
	}

	/// <summary>
	/// Prefers a pooled cell; otherwise it copies m_Cell, adds any missing components and parents
	/// the copy under the layout group.
	/// </summary>
	protected virtual TableViewCell LoadCellFormLocal() 
	{
		TableViewCell cell = dequeueCell();
		if (cell != null)
		{
			return cell;
		}
		
		GameObject item = Instantiate(m_Cell);
		cell = item.GetComponent<TableViewCell>();
		if (cell == null)
		{
			cell = item.AddComponent<TableViewCell>();
		}
		
		UIDragEvent dragEvent = item.GetComponent<UIDragEvent>();
		if (dragEvent == null)
		{
			item.AddComponent<UIDragEvent>();
		}
		
		// set parent
		cell.transform.SetParent(layoutGroup.rectTransform, false);

		return cell;
	}

	protected TableViewCell dequeueCell()
	{
		TableViewCell cell;
		
		// no item
		if (m_CashList.Count <= 0)
		{
			cell = null;
		}
		else 
		{
			cell = m_CashList[0];
			m_CashList.Remove(cell);
		}
		
		return cell;
	}

	/// <summary>
	/// Works like dequeueCell but returns the GameObject, or null when the pool is empty.
	/// </summary>
	public GameObject dequeueCellLua()
	{
		// no item
		if (m_CashList.Count <= 0)
		{
			return null;
		}
		
		TableViewCell cell = m_CashList[0];
		m_CashList.Remove(cell);
		
		return cell.gameObject;
	}

	/// <summary>
	/// Recycles the cell.
	/// </summary>
	/// <param name="cell">Cell.</param>
	void RecycleCell(TableViewCell cell)
	{
		tableCellRecycle(cell.index);
		
		// delete from use queue
		m_UsingQueue.Remove(cell);
		
		if (cell.gameObject.activeSelf)
		{
			cell.gameObject.SetActive(false);
		}
		
		// cash list
		m_CashList.Add(cell);
	}
	
	// find cell by index
	public TableViewCell GetCellByIndex(int index)
	{
		// Searches the visible cells in order and returns null when the index is not on screen.
		for (int i = 0; i < m_UsingQueue.Count; i ++)
		{
			TableViewCell item = m_UsingQueue[i];
			if (item.index == index)
			{
				return item;
			}
		}
		
		return null;
	}

	// on scrollow value changed
	void OnScrollowValueChanged(Vector2 offest)
	{
		// first we must init cell
		if (!bInitCell)
		{
			return;
		}

		m_Offest = offest;

		// by the offest calculate the start index
		int index = layoutGroup.OnUpdateCellByOffest(offest);

		// sure start index
		int endIndex = index + showCount - 1;
		// For example, index 17 with showCount 5 and 20 cells gives an endIndex of 21, which is
		// capped to 20.
		endIndex = endIndex > totalCellCount ? totalCellCount : endIndex;

		startIndex = index;

		// to deal with view left arrow and right arrow dispaly or hide
		OnDealLeftRightArrow();
		
		for (int i = 0; i < m_UsingQueue.Count; i++)
		{
			TableViewCell cell = m_UsingQueue[i];

			// Cells outside startIndex..endIndex are recycled; RecycleCell removes them from
			// m_UsingQueue, so i-- stops the next cell from being skipped.
			if (cell.index > endIndex || cell.index < startIndex)
			{
				// recycle cell index
				RecycleCell(cell);
				i--;
			}
		}
		
		// load first cell
		for (int i = startIndex; i <= endIndex; i ++)
		{
			// Each index in range that has no cell gets a new one, while cells already shown are
			// only moved to their position.
			TableViewCell cell = GetCellByIndex(i);
			if (cell == null)
			{
				cell = tableCellAtIndex(i);
			}
			else
			{
				layoutGroup.SetCellsAlongAxis(cell, i);
				continue;
			}

			if (cell == null)
			{
				Debug.LogError("Init cell fail!");
			}
		}
	}

	/// <summary>
	/// The left arrow shows when startIndex is above 2, and the right arrow when startIndex is
	/// below totalCellCount-2-showCount; with 20 cells and showCount 5, the right arrow shows up to
	/// startIndex 12.
	/// </summary>
	void OnDealLeftRightArrow()
	{
		// arrow of left 
		if (startIndex > 2)
		{
			m_Left.gameObject.SetActive(true);
		}
		else
		{
			m_Left.gameObject.SetActive(false);
		}
		
		// arrow of right
		if (startIndex < totalCellCount - 2 - showCount)
		{
			m_Right.gameObject.SetActive(true);
		}
		else
		{
			m_Right.gameObject.SetActive(false);
		}
	}

	// clear
	public virtual void Clear()
	{
		// Destroys every visible and pooled cell, at once outside play mode because Destroy cannot
		// be used there, then empties both lists.
		for (int i = 0; i < m_UsingQueue.Count; i++)
		{
			TableViewCell cell = m_UsingQueue[i];
			if (cell != null)
			{
				if (!Application.isPlaying)
				{
					DestroyImmediate(cell.gameObject);
				}
				else
				{
					Destroy(cell.gameObject);
				}
			}
		}
		
		for (int i = 0; i < m_CashList.Count; i++)
		{
			TableViewCell cell = m_CashList[i];
			if (cell != null)
			{
				if (!Application.isPlaying)
				{
					DestroyImmediate(cell.gameObject);
				}
				else
				{
					Destroy(cell.gameObject);
				}
			}
		}
		
		m_UsingQueue.Clear();
		m_CashList.Clear();
	}

	public void SetCellSize(Vector2 _cellSize)
	{
		cellSize = _cellSize;
	}
	
	/// <summary>
	/// Negative counts are refused with a warning; zero is accepted.
	/// </summary>
	public void SetTotalCellCount(int count)
	{
		if (count < 0)
		{
			Debug.LogWarning("TableView TotalCellCount at least 1");
			return;
		}
		
		this.totalCellCount = count;
	}

	/// <summary>
	/// Tells a registered Lua TABLEVIEW_CELL_RECYCLE handler which index has been freed.
	/// </summary>
	public void tableCellRecycle(int index)
	{
		if (m_Events.ContainsKey(HandlerEvent.TABLEVIEW_CELL_RECYCLE))
		{
			m_Events[HandlerEvent.TABLEVIEW_CELL_RECYCLE].Call(index);
		}
	}

	// freeze nad unfreeze tableview
	protected void Freeze()
	{
		// Turns off scrolling on both axes for the first asynchronous load.
		this.horizontal = false;
		this.vertical = false;
	}
	
	/// <summary>
	/// Turns horizontal scrolling back on; vertical stays the way Freeze left it.
	/// </summary>
	protected void Unfreeze()
	{
		this.horizontal = true;
	}

	/// <summary>
	/// These drag overrides pass straight through to ScrollRect.
	/// </summary>
	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
	}

	public override void OnDrag(PointerEventData eventData)
	{
		base.OnDrag(eventData);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
	}
}
