/*
 * Abstract MonoBehaviour base for UI layout components that keeps two lists of the attached
 * RectTransform's children: allChildren holds every direct RectTransform child, and rectChildren
 * holds the subset that takes part in layout. CalculateLayoutChildren rebuilds allChildren from
 * the hierarchy. CalculateUsingLayoutChildren must run after it, because it filters allChildren
 * into rectChildren by active state and ILayoutIgnorer. Add and Insert reparent items and touch
 * only allChildren, so rectChildren stays unchanged until the filter runs again. The Remove
 * methods need the item to be in rectChildren before they drop it from allChildren and destroy it.
 * Direction, padding, spacing and alignment are stored here as serialized settings for subclasses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class LayoutRule : MonoBehaviour
{
    public enum Direction
    {
        Horizontal, // 水平
        Vertical, // 垂直
        All // 完全自由
    }

    public enum LayoutType
    {
        Auto,
        ScrollView,
        TableView,
        CardList
    }

    [SerializeField]
    protected LayoutRule.Direction m_Direct = LayoutRule.Direction.Horizontal;
    [SerializeField]
    protected LayoutRule.LayoutType m_LayoutType = LayoutRule.LayoutType.Auto;
    [SerializeField]
    protected TextAnchor m_ChildAlignment = TextAnchor.MiddleCenter;
    [NonSerialized]
    protected RectTransform m_Rect;
    [SerializeField]
    protected int Col;
    [SerializeField]
    protected int Row;
    /// <summary>
    /// When true, children whose GameObject is not active in the hierarchy are left out of
    /// rectChildren.
    /// </summary>
    [SerializeField]
    protected bool m_IgnoreUnActive = true;
    [SerializeField]
    protected RectOffset m_Padding = new RectOffset();
    [SerializeField]
    protected Vector2 m_Spacing = Vector2.zero;
    /// <summary>
    /// Filtered subset built by CalculateUsingLayoutChildren, kept in the same order as
    /// allChildren.
    /// </summary>
    [SerializeField]
    protected List<RectTransform> m_RectChildren = new List<RectTransform>();
    /// <summary>
    /// RectTransform children in sibling order as of the last CalculateLayoutChildren, plus items
    /// added or inserted since then.
    /// </summary>
    [SerializeField]
    protected List<RectTransform> m_AllChildren = new List<RectTransform>();

    #region

    /// <summary>
    /// 排序方向
    /// </summary>
    public Direction direct
    {
        get { return m_Direct; }
        set { m_Direct = value; }
    }
    /// <summary>
    /// 布局样式
    /// </summary>
    public LayoutType layoutType
    {
        get { return m_LayoutType; }
        set { m_LayoutType = value; }
    }

    public bool ignoreUnActive
    {
        get { return m_IgnoreUnActive; }
        set { m_IgnoreUnActive = value; }
    }

    public RectOffset padding
    {
        get { return m_Padding; }
        set { m_Padding = value; }
    }

    public TextAnchor childAlignment
    {
        get { return m_ChildAlignment; }
        set { m_ChildAlignment = value; }
    }

    public Vector2 spacing
    {
        get { return m_Spacing; }
        set { m_Spacing = value; }
    }
    public RectTransform rectTransform
    {
        get
        {
            // Looks the component up once and caches it, so later reads skip GetComponent while
            // the component exists.
            if (m_Rect == null)
            {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    public List<RectTransform> rectChildren
    {
        get
        {
            return m_RectChildren;
        }
        // Replaces the list reference itself; Awake and CalculateUsingLayoutChildren then clear
        // and refill whichever list is assigned.
        set
        {
            m_RectChildren = value;
        }
    }

    public List<RectTransform> allChildren
    {
        get
        {
            return m_AllChildren;
        }
        set
        {
            m_AllChildren = value;
        }
    }
    #endregion

    public virtual void CalculateLayoutChildren()
    {
        // Clearing first keeps repeated calls from duplicating entries; a child whose Transform is
        // not a RectTransform fails the as-cast and is skipped.
        allChildren.Clear();
        for (int i = 0; i < rectTransform.childCount; i++)
        {
            RectTransform rect = rectTransform.GetChild(i) as RectTransform;
            if (rect == null)
            {
                continue;
            }
            allChildren.Add(rect);
        }
    }

    public virtual void CalculateUsingLayoutChildren()
    {
        m_RectChildren.Clear();
        for (int i = 0; i < allChildren.Count; i++)
        {
            RectTransform child = allChildren[i];
            // Null entries can remain in allChildren after their objects are destroyed, so they
            // are skipped here along with inactive children when m_IgnoreUnActive is set.
            if (child == null || (m_IgnoreUnActive && !child.gameObject.activeInHierarchy))
            {
                continue;
            }
            // A child with no ILayoutIgnorer is always kept; with one or more it is kept if any of
            // them reports ignoreLayout false, so a single ignorer set to true excludes it.
            List<Component> comIgnores = new List<Component>();
            child.GetComponents(typeof(ILayoutIgnorer), comIgnores);
            if (comIgnores.Count == 0)
            {
                m_RectChildren.Add(child);
            }
            else
            {
                for (int index = 0; index < comIgnores.Count; index++)
                {
                    ILayoutIgnorer ignore = (ILayoutIgnorer)comIgnores[index];
                    if (!ignore.ignoreLayout)
                    {
                        m_RectChildren.Add(child);
                        break;
                    }
                }
                comIgnores.Clear();
            }
        }
    }

    protected void SetProperty<T>(ref T currentValue, T newValue)
    {
        // Two nulls count as equal; otherwise Equals on the current value decides, and the field
        // is written only when the values differ.
        if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
            return;
        currentValue = newValue;
    }

    protected void Awake()
    {
        // Only rectChildren is emptied on Awake; allChildren keeps its serialized entries.
        m_RectChildren.Clear();
    }

    public virtual void SetDirty()
    {
        // Returns at once while the component is inactive or disabled.
        if (!isActiveAndEnabled)
        {
            return;
        }
        
    }

    #region  item operation
    /// <summary>
    /// Logs and returns null for a null item, adds a RectTransform if the item lacks one, and
    /// activates it. SetParent with worldPositionStays false keeps the item's local values. The
    /// item is appended to allChildren only.
    /// </summary>
    public GameObject Add(GameObject item)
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
        item.SetActive(true);
        rect.SetParent(rectTransform, false);
        m_AllChildren.Add(rect);

        return item;
    }

    public RectTransform Insert(RectTransform rect, int index)
    {
        if (rect == null)
        {
            Debug.LogError("ScollView can not add a null item");
            return null;
        }
        rect.gameObject.SetActive(true);
        rect.SetParent(rectTransform, false);
        // index must lie between 0 and the list's Count, or List.Insert throws
        // ArgumentOutOfRangeException.
        m_AllChildren.Insert(index, rect);

        return rect;
    }

    /// <summary>
    /// Same steps as Add, but the item goes into allChildren at index.
    /// </summary>
    public GameObject Insert(GameObject item, int index)
    {
        if (item == null)
        {
            Debug.LogError("LayoutNode can not add a null item");
            return null;
        }
        RectTransform rect = item.GetComponent<RectTransform>();
        if (rect == null)
        {
            rect = item.AddComponent<RectTransform>();
            Debug.LogWarning("LayoutNode item do not have RectTransform component");
        }
        item.SetActive(true);
        rect.SetParent(rectTransform, false);
        m_AllChildren.Insert(index, rect);

        return item;
    }

    public void Remove(GameObject item, bool isClear = true)
    {
        RectTransform rect = item.GetComponent<RectTransform>();
        // Removal only proceeds when the item is currently in rectChildren; otherwise it logs an
        // error and returns. With isClear false, allChildren and the GameObject are left alone, so
        // the next CalculateUsingLayoutChildren can add the item back.
        bool success = m_RectChildren.Remove(rect);
        if (!success)
        {
            Debug.LogErrorFormat("Remove item {0} fail.", item.name);
            return;
        }
        if (isClear)
        {
            m_AllChildren.Remove(rect);
            Destroy(item);
        }
    }

    public void Remove(RectTransform rect, bool isClear = true)
    {
        bool success = m_RectChildren.Remove(rect);
        if (!success)
        {
            Debug.LogErrorFormat("Remove item {0} fail.", rect.name);
            return;
        }
        if (isClear)
        {
            m_AllChildren.Remove(rect);
            Destroy(rect.gameObject);
        }
    }

    public void RemoveByIndex(int index, bool isClear = true)
    {
        // index refers to rectChildren, and an out-of-range index throws before the null check
        // runs.
        RectTransform rect = rectChildren[index];
        if (rectChildren[index] == null)
        {
            Debug.LogErrorFormat("Can not find index {0} in LayoutNode.", index);
            return;
        }
        m_RectChildren.Remove(rect);
        if (isClear)
        {
            m_AllChildren.Remove(rect);
            Destroy(rect.gameObject);
        }
    }

    public GameObject GetChildByIndex(int index)
    {
        // index refers to allChildren, so it counts inactive and ignored children too.
        RectTransform rect = allChildren[index];
        if (allChildren[index] == null)
        {
            Debug.LogErrorFormat("Can not find index {0} in LayoutNode.", index);
            return null;
        }
        return rect.gameObject;
    }

    public void ClearAllChildren()
    {
        if (allChildren.Count <= 0)
        {
            return;
        }
        int tempCount = allChildren.Count;
        // Both lists are cleared only after the loop, so indices stay valid while objects are
        // destroyed.
        for (int i = 0; i < tempCount; i++)
        {
            if (allChildren[i] == null)
            {
                continue;
            }
            // In edit mode Unity needs DestroyImmediate; in play mode Destroy defers removal to
            // the end of the frame.
            if (!Application.isPlaying)
            {
                DestroyImmediate(allChildren[i].gameObject);
            }
            else
            {
                Destroy(allChildren[i].gameObject);
            }
        }
        m_RectChildren.Clear();
        allChildren.Clear();
    }

    public bool IsEmpty()
    {
        // Checks allChildren, so the result is false even when every child is inactive or ignored.
        return allChildren.Count <= 0;
    }
    #endregion
}
