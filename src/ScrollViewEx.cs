/*
 * Drives a ScrollRect on the same object and tracks list items, which can be added, inserted or
 * removed by GameObject or RectTransform. Each item is parented under the content's LayoutNode and
 * kept in a list that is handed to that node for layout. Awake runs the setup: it hooks the scroll
 * value event, records the viewport size, initializes any ScrollArrow and configures the
 * LayoutNode, adding one to the content if it is missing. Each scroll change stores the normalized
 * offset, refreshes the arrows and passes the offset to the node. ReloadData lays the content out
 * again and applies a stored offset. Drag, drop and scroll events go to Lua functions registered
 * by integer id, along with the current offset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using LuaInterface;

public class ScrollViewEx : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler
{
	[SerializeField]
	protected ScrollRect m_ScrollRect;
	
	// layout direct
	[SerializeField]
	protected LayoutRule.Direction m_Direct;
	
	// layout order
	[SerializeField]
	LayoutNode.Order m_Order;

	// content layoutNode
	[SerializeField]
	LayoutNode m_LayoutNode;
	
	// children
	[SerializeField]
	List<RectTransform> m_RectChildren = new List<RectTransform>();

	// viewsize 
	[SerializeField]
	protected Vector2 m_ViewSize = Vector2.zero;
	
	// arrows
	[SerializeField]
	public ScrollArrow arrows;

	// lua function
	[NonSerialized]
	protected Dictionary<int, LuaFunction> m_Events = new Dictionary<int, LuaFunction>();

	// content offest
	protected Vector2 contentOffest = Vector2.zero;

	// content offest
	Vector2 offest = Vector2.zero;

	/// <summary>
	/// True while playContentOffestAnim is stepping the scroll position, and read through
	/// IsPlayAnim.
	/// </summary>
	bool bPlayAnim = false;
	[NonSerialized]
	protected RectTransform m_Rect;

	/// <summary>
	/// Fetched on first use if Awake has not yet assigned it.
	/// </summary>
	public ScrollRect scrollRect
	{
		get
		{
			if (m_ScrollRect == null)
			{
				m_ScrollRect = GetComponent<ScrollRect>();
			}
			
			return m_ScrollRect;
		}
	}
	
	/// <summary>
	/// Setting the direction also reconfigures the ScrollRect axes, the arrows and the layout node
	/// through SetTableViewDirection.
	/// </summary>
	public LayoutRule.Direction direct
	{
		set
		{
			m_Direct = value;
			SetTableViewDirection(m_Direct);
		}
		get { return m_Direct; }
	}
	
	public List<RectTransform> rectChildren
	{
		get { return m_RectChildren; }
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
	
	/// <summary>
	/// The order is also passed to the layout node, and _SetContentOffest reads it back from there
	/// to decide whether to mirror offsets.
	/// </summary>
	public LayoutNode.Order order
	{
		get { return m_Order; }
		set
		{
			m_Order = value;
			layoutNode.order = m_Order;
		}
	}

	/// <summary>
	/// Reads and writes this object's own RectTransform size, not the size of the scroll content.
	/// </summary>
	protected Vector2 m_ContentSize
	{
		get
		{
			RectTransform rect = gameObject.GetComponent<RectTransform>();
			return rect.sizeDelta;
		}
		set
		{
			RectTransform rect = gameObject.GetComponent<RectTransform>();
			rect.sizeDelta = value;
		}
	}

	/// <summary>
	/// Each get looks up the LayoutNode on the scroll content and adds one when the content has
	/// none, so callers always get a node.
	/// </summary>
	public LayoutNode layoutNode
	{
		get 
		{ 
			m_LayoutNode = scrollRect.content.GetComponent<LayoutNode>();
			if (m_LayoutNode == null)
			{
				m_LayoutNode = scrollRect.content.gameObject.AddComponent<LayoutNode>();
			}
			return m_LayoutNode; 
		}

		set
		{
			m_LayoutNode = scrollRect.content.GetComponent<LayoutNode>();
			if (m_LayoutNode == null)
			{
				m_LayoutNode = scrollRect.content.gameObject.AddComponent<LayoutNode>();
			}
		}
	}

	public Vector2 Offest
	{
		get { return offest; }
		set { offest = value; }
	}

	public bool IsPlayAnim
	{
		get { return bPlayAnim; }
	}

	public RectTransform rectTransform
	{
		get
		{
			if (m_Rect == null)
			{
				m_Rect = GetComponent<RectTransform>();
			}

			return m_Rect;
		}
	}

	public void SetOrder(LayoutNode.Order _order)
	{
		this.order = _order;
	}

	/// <summary>
	/// Resizes the viewport on both axes while keeping its anchors, then stores the size so that
	/// viewSize and _SetContentOffest compare against it.
	/// </summary>
	public virtual void SetViewSize(Vector2 size)
	{
		//set new ViewSize,if you can't see rectancle line in unity,pelease click other game object to refresh
		scrollRect.viewport.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
		scrollRect.viewport.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);

		// update view size
		m_ViewSize = size;
	}
	
	public virtual void SetContentSize(Vector2 size)
	{
		scrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
		scrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
	}

	/// <summary>
	/// Each of the two known directions turns on scrolling along that axis only. Any other value
	/// leaves the ScrollRect axes alone, but it is still stored and passed on to the arrows and the
	/// layout node.
	/// </summary>
	public virtual void SetTableViewDirection(LayoutRule.Direction direction)
	{
		switch (direction)
		{
			case LayoutRule.Direction.Horizontal:
			{
				scrollRect.vertical = false;
				scrollRect.horizontal = true;
				break;
			}
				
			case LayoutRule.Direction.Vertical:
			{
				scrollRect.vertical = true;
				scrollRect.horizontal = false;
				break;
			}
		}
		
		// reset m_Direction
		m_Direct = direction;
		
		// reset arrow
		SetUpArrow();
		
		layoutNode.direct = direction;
	}

	/// <summary>
	/// The ScrollRect is used right after GetComponent, so one must be on this object with its
	/// viewport and content assigned before Awake runs.
	/// </summary>
	protected void Awake()
	{
		// get components
		m_ScrollRect = gameObject.GetComponent<ScrollRect>();
		m_ScrollRect.onValueChanged.AddListener(OnScrollowValueChanged);

		//init view size
		m_ViewSize = m_ScrollRect.viewport.rect.size;

		// init arrow stuff
		SetUpArrow();

		InitLayoutRulue();
	}
	
	protected void Start()
	{
	}

	/// <summary>
	/// Fetches the optional ScrollArrow again and initializes it for the current direction; when
	/// there is none, arrow updates are skipped.
	/// </summary>
	protected void SetUpArrow()
	{
		arrows = gameObject.GetComponent<ScrollArrow>();
		if (arrows != null)
		{
			arrows.InitScrollArrow(m_Direct);
		}
	}
	/// <summary>
	/// Sets the node up as a ScrollView layout over m_RectChildren, with zero spacing and padding,
	/// children anchored to the upper left, and the current direction and order.
	/// </summary>
	protected virtual void InitLayoutRulue()
	{
		layoutNode = m_ScrollRect.content.GetComponent<LayoutNode>();
		if (layoutNode == null)
		{
			layoutNode = m_ScrollRect.content.gameObject.AddComponent<LayoutNode>();
		}
		layoutNode.layoutType = LayoutRule.LayoutType.ScrollView;
		layoutNode.direct = m_Direct;
		layoutNode.allChildren = rectChildren;
		layoutNode.spacing = new Vector2(0, 0);
		layoutNode.padding = new RectOffset(0, 0, 0, 0);
		layoutNode.childAlignment = TextAnchor.UpperLeft;
		layoutNode.order = m_Order;
	}

	/// <summary>
	/// Parents the item under the layout node with its local values kept, not its world position,
	/// then appends it to the tracked list; a null item logs an error and returns null.
	/// </summary>
	public RectTransform Add(RectTransform rect)
	{
		if (rect == null)
		{
			Debug.LogError("ScollView can not add a null item");
			return null;
		}
		
		rect.SetParent(layoutNode.rectTransform, false);
		
		m_RectChildren.Add(rect);
		
		return rect;
	}
	
	public GameObject Add(GameObject item)
	{
		if (item == null)
		{
			Debug.LogError("ScollView can not add a null item");
			return null;
		}
		
		// An item without a RectTransform gets one, with a warning, so that it can still be
		// parented and laid out.
		RectTransform rect = item.GetComponent<RectTransform>();
		if (rect == null)
		{
			rect = item.AddComponent<RectTransform>();
			Debug.LogWarning("ScollView item do not have RectTransform component");
		}
		
		rect.SetParent(layoutNode.rectTransform, false);
		
		m_RectChildren.Add(rect);
		
		return item;
	}
	
	public RectTransform Insert(RectTransform rect, int index)
	{
		if (rect == null)
		{
			Debug.LogError("ScollView can not add a null item");
			return null;
		}
		
		// Out-of-range indices are clamped: with 3 children, index 7 inserts at 3 (the end) and
		// index -2 inserts at 0.
		index = Mathf.Clamp(index, 0, rectChildren.Count);
		
		m_RectChildren.Insert(index, rect);
		
		rect.SetParent(layoutNode.rectTransform, false);
		
		return rect;
	}
	
	public GameObject Insert(GameObject item, int index)
	{
		if (item == null)
		{
			Debug.LogError("ScollView can not add a null item");
			return null;
		}
		
		RectTransform rect = item.GetComponent<RectTransform>();
		if (rect == null)
		{
			rect = item.AddComponent<RectTransform>();
			Debug.LogWarning("ScollView item do not have RectTransform component");
		}

		index = Mathf.Clamp(index, 0, rectChildren.Count);
		
		m_RectChildren.Insert(index, rect);
		
		rect.SetParent(layoutNode.rectTransform, false);
		
		return item;
	}
	
	/// <summary>
	/// The item is destroyed only if it was found in the tracked list; otherwise an error is logged
	/// and the item stays in place.
	/// </summary>
	public void Remove(GameObject item)
	{
		RectTransform rect = item.GetComponent<RectTransform>();
		
		bool isSuccess = m_RectChildren.Remove(rect);
		if (!isSuccess)
		{
			Debug.LogErrorFormat("Remove item {0} fail.", item.name);
			return;
		}
		
		Destroy(item);
	}
	
	public void Remove(RectTransform rect)
	{
		bool isSuccess = m_RectChildren.Remove(rect);
		if (!isSuccess)
		{
			Debug.LogErrorFormat("Remove item {0} fail.", rect.name);
			return;
		}

		Destroy(rect.gameObject);
	}
	
	/// <summary>
	/// Takes the entry at the index out of the tracked list and destroys its GameObject; an entry
	/// that is already destroyed logs an error instead.
	/// </summary>
	public void RemoveByIndex(int index)
	{
		RectTransform rect = rectChildren[index];
		if (rectChildren[index] == null)
		{
			Debug.LogErrorFormat("Can not find index {0} in ScrollView.", index);
			return;
		}

		m_RectChildren.Remove(rect);
		
		Destroy(rect.gameObject);
	}

	/// <summary>
	/// Only stores the normalized offset; it takes effect when ReloadData calls _SetContentOffest.
	/// </summary>
	public void SetContentOffest(Vector2 contentOffest)
	{
		this.contentOffest = contentOffest;
	}

	/// <summary>
	/// With isTop set, momentum is stopped and the stored offset is reset to zero before the layout
	/// is marked dirty, the offset is applied, and the node is given the current offset and
	/// viewport size.
	/// </summary>
	public virtual void ReloadData(bool isTop = false)
	{
		if (isTop)
		{
			scrollRect.StopMovement();
			SetContentOffest(new Vector2(0, 0));
		}

		layoutNode.SetDirty();

		_SetContentOffest();

		Vector2 viewSize = scrollRect.viewport.rect.size;

		layoutNode.GetCurScrollOffest(offest, viewSize);
	}

	protected virtual void _SetContentOffest()
	{
		// Compares the content's size against the stored m_ViewSize, not the live viewport; on any
		// axis where the content fits inside the view, the offset is forced to 0.
		Vector2 ContentSize = scrollRect.content.rect.size;
		if (ContentSize.x <= viewSize.x)
		{
			contentOffest.x = 0f;
		}

		if (ContentSize.y <= viewSize.y)
		{
			contentOffest.y = 0f;
		}
		// Descending order mirrors the offset, so a stored 0.2 is applied as 0.8 and a stored 0 as
		// 1.
		if (layoutNode.order == LayoutNode.Order.Descending)
		{
			contentOffest.x = 1 - contentOffest.x;
			contentOffest.y = 1 - contentOffest.y;
		}
		
		// Only the axis that matches direct is written to the ScrollRect; offest keeps the value
		// that was applied.
		if (direct == LayoutRule.Direction.Horizontal)
		{
			scrollRect.horizontalNormalizedPosition = contentOffest.x;
		}
		else if (direct == LayoutRule.Direction.Vertical)
		{
			scrollRect.verticalNormalizedPosition = contentOffest.y;
		}

		offest = contentOffest;
	}

	/// <summary>
	/// The step gets a sign that points toward the target: starting at 0.8 with endValue 0.2 and
	/// speed 0.1, the step becomes -0.1. Both ends are clamped to 0..1 only after the sign is
	/// worked out.
	/// </summary>
	public void PlayContentOffestAnim(float endValue, float speed)
	{
		float startValue = (direct == LayoutRule.Direction.Horizontal) ? offest.x : offest.y;

		speed = Mathf.Abs(endValue - startValue) / (endValue - startValue) * speed;
		startValue = Mathf.Clamp01(startValue);
		endValue = Mathf.Clamp01(endValue);

		StartCoroutine(playContentOffestAnim(startValue, endValue, speed));
	}

	/// <summary>
	/// Adds speed to curValue once per frame on the axis that matches direct, until curValue
	/// reaches or passes endValue; going from 0.8 to 0.2 at -0.1 takes about six frames.
	/// </summary>
	IEnumerator playContentOffestAnim(float startValue, float endValue, float speed)
	{
		bPlayAnim = true;
		float curValue = startValue;
		bool isReach = false;

		if (endValue > startValue)
		{
			isReach = endValue <= curValue;
		}
		else
		{
			isReach = endValue >= curValue;
		}
		while (!isReach)
		{
			if (direct == LayoutRule.Direction.Horizontal)
			{
				// Steps from its own last value, not the offset read back, so the loop ends even
				// where the view cannot move (content that fits inside it).
				scrollRect.horizontalNormalizedPosition = curValue + speed;
				curValue += speed;
			}
			else
			{
				scrollRect.verticalNormalizedPosition = curValue + speed;
				curValue += speed;
			}
			yield return new WaitForEndOfFrame();
			if (endValue > startValue)
			{
				isReach = endValue <= curValue;
			}
			else
			{
				isReach = endValue >= curValue;
			}
		}

		if (isReach)
		{
			bPlayAnim = false;
		}
	}

	// add script handle
	public virtual void ScriptHandleResgister(int evt, LuaFunction func)
	{
		// Registering an id again replaces its function, so each event id holds at most one Lua
		// callback.
		if (!m_Events.ContainsKey(evt))
		{
			m_Events.Add(evt, func);
		}
		else
		{
			m_Events[evt] = func;
		}
	}

	/// <summary>
	/// Receives the ScrollRect's normalized position through the onValueChanged listener added in
	/// Awake; the parameter hides the field of the same name, which is why this.offest is used.
	/// </summary>
	protected virtual void OnScrollowValueChanged(Vector2 offest)
	{
		this.offest = offest;

		// deal arrow display and hide
		UpdateArrowState();

		layoutNode.GetCurScrollOffest(offest, scrollRect.viewport.rect.size);
	}

	/// <summary>
	/// Passes the arrows the offset along the scroll axis, x for Horizontal and y otherwise.
	/// </summary>
	protected virtual void UpdateArrowState()
	{
		float curr = 0;
		if (m_Direct == LayoutRule.Direction.Horizontal)
		{
			curr = offest.x;
		}
		else
		{
			curr = offest.y;
		}
		
		if (arrows != null)
		{
			arrows.UpdateArrowState(curr);
		}
	}

	/// <summary>
	/// If a Lua function is registered for the id, it is called with the pointer data and the last
	/// normalized offset; each handler below follows the same pattern.
	/// </summary>
	public virtual void OnEndDrag(PointerEventData eventData)
	{
		if (events.ContainsKey(HandlerEvent.SCROLLVIEW_END_DRAG))
		{	
			events[HandlerEvent.SCROLLVIEW_END_DRAG].Call(eventData, offest);
		}
	}

	public virtual void OnBeginDrag(PointerEventData eventData)
	{
		if (events.ContainsKey(HandlerEvent.SCROLLVIEW_BEGIN_DRAG))
		{
			events[HandlerEvent.SCROLLVIEW_BEGIN_DRAG].Call(eventData, offest);
		}
	}

	public virtual void OnDrag(PointerEventData eventData)
	{
		if (events.ContainsKey(HandlerEvent.SCROLLVIEW_SCROLLING))
		{
			events[HandlerEvent.SCROLLVIEW_SCROLLING].Call(eventData, offest);
		}
	}

	public virtual void OnDrop(PointerEventData eventData)
	{
		if (events.ContainsKey(HandlerEvent.SCROLLVIEW_DROP))
		{
			events[HandlerEvent.SCROLLVIEW_DROP].Call(eventData, offest);
		}
	}

	/// <summary>
	/// Mouse-wheel scrolling calls the same SCROLLVIEW_SCROLLING handler that OnDrag uses.
	/// </summary>
	public virtual void OnScroll(PointerEventData eventData)
	{
		if (events.ContainsKey(HandlerEvent.SCROLLVIEW_SCROLLING))
		{
			events[HandlerEvent.SCROLLVIEW_SCROLLING].Call(eventData, offest);
		}
	}

	/// <summary>
	/// Drops the Lua callbacks and empties the tracked list; this method destroys no items itself.
	/// </summary>
	private void OnDestroy()
	{
		events.Clear();
		rectChildren.Clear();
	}
}
