/*
 * Exercises the layout and scrolling components by building scroll views in code and asserting
 * positions, sizes, visibility and what Lua handlers log. View builds an inactive ScrollRect or
 * subclass with a stretched viewport and top-left-anchored content; each test configures it,
 * activates it, and drives it through ReloadData, normalized scroll positions, frames and
 * raycasts. Serialized fills private inspector fields by reflection, and Log drains the global Lua
 * table log that the handlers append to.
 */
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LayoutTests
{
    static RectTransform UI(string name, Transform parent, float w, float h)
    {
        RectTransform rt = new GameObject(name).AddComponent<RectTransform>();
        rt.SetParent(parent, false);
        rt.sizeDelta = new Vector2(w, h);
        return rt;
    }

    /// <summary>
    /// The Image gives the object a raycast target, so raycasts can hit cells and items.
    /// </summary>
    static GameObject Pic(string name, Transform parent, float w, float h)
    {
        GameObject go = UI(name, parent, w, h).gameObject;
        go.AddComponent<Image>();
        return go;
    }

    // An inactive scroll view (a root of w x h, so its lower-left corner is the screen's origin) whose
    // viewport fills it and whose content hangs from the viewport's top-left corner.
    static T View<T>(float w, float h) where T : ScrollRect
    {
        // Starting inactive keeps the added component from enabling until the test has configured
        // it and calls SetActive(true).
        RectTransform root = UI("view", null, w, h);
        root.gameObject.SetActive(false);
        RectTransform port = UI("port", root, 0, 0);
        // Anchors 0..1 with a sizeDelta of 0 stretch the viewport over the whole root.
        port.anchorMin = Vector2.zero;
        port.anchorMax = Vector2.one;
        RectTransform content = UI("content", port, 0, 0);
        // Content anchored and pivoted at its top-left, so laid-out children get y values that
        // grow more negative going down from the viewport's top.
        content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 1);
        T sr = root.gameObject.AddComponent<T>();
        sr.viewport = port;
        sr.content = content;
        return sr;
    }

    // What the inspector sets on a serialized private field.
    static void Serialized(object o, string field, object value)
    {
        // Walks the base types because GetField with DeclaredOnly finds a private field only on
        // the type that declares it; an unknown name leaves the object unchanged.
        for (System.Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(o, value); return; }
        }
    }

    /// <summary>
    /// Returns the entries joined by commas and empties log, so each call sees only what happened
    /// since the previous one.
    /// </summary>
    static string Log(LuaState lua) { return (string)lua.DoString("local s = table.concat(log, ',') log = {} return s")[0]; }

    static Vector2 At(Component c) { return ((RectTransform)c.transform).anchoredPosition; }
    static Vector2 At(GameObject go) { return At(go.transform); }

    [Fact]
    public void J25_LayoutGroupExFromLuaPlacesMirrorsInsertsAndScrollsToIndex()
    {
        LuaState lua = TestHost.Lua();
        ScrollRect sr = View<ScrollRect>(330, 330);
        sr.gameObject.SetActive(true);
        RectTransform content = sr.content;
        LayoutGroupEx lg = content.gameObject.AddComponent<LayoutGroupEx>();
        lg.spacing = new Vector2(10, 10);
        lg.padding = new RectOffset(5, 5, 7, 7);
        var kids = new List<RectTransform>();
        for (int i = 0; i < 5; i++) kids.Add(UI("c" + i, content, 0, 0));
        lua.DoString(@"
function Grid(lg, corner)
  lg.constraint = LayoutGroupEx.Constraint.FixedColumnCount
  lg.constraintCount = 3
  lg.cellSize = {x = 100, y = 100}
  lg.startCorner = LayoutGroupEx.Corner[corner]
  lg:SetDirty()
end
function Insert(lg, rect) local r = lg:InsertContent(rect, 1) Grid(lg, 'UpperLeft') return r end
function Pos(lg, index)
  lg.totalCount = 30
  lg.viewSize = {x = 330, y = 330}
  lg:SetDirty()
  local p = lg:CalulateStartPosByIndex(index)
  return p.y, p.z
end");
        lua.GetFunction("Grid").Call(lg, "UpperLeft");
        // Width 5 + 3 x 100 + 2 x 10 + 5 = 330 for three columns; height 7 + 2 x 100 + 10 + 7 =
        // 224 for the two rows five children need.
        Assert.Equal(new Vector2(330, 224), content.rect.size);
        for (int i = 0; i < 5; i++)
        {
            // Centres step by cell plus spacing, 110: x = 5 + 50 + 110 x column and y = -(7 + 50)
            // - 110 x row, so child 4 sits at (165, -167).
            Assert.Equal(new Vector2(55 + 110 * (i % 3), -57 - 110 * (i / 3)), At(kids[i]));
            Assert.Equal(new Vector2(100, 100), kids[i].rect.size);
        }
        lua.GetFunction("Grid").Call(lg, "LowerRight");
        // LowerRight mirrors both column and row: child 0 moves to (275, -167).
        for (int i = 0; i < 5; i++) Assert.Equal(new Vector2(55 + 110 * (2 - i % 3), -57 - 110 * (1 - i / 3)), At(kids[i]));

        // Two items in three columns from the right: the pair is mirrored within itself and stays
        // centred in the content.
        LayoutGroupEx pair = UI("pair", null, 0, 0).gameObject.AddComponent<LayoutGroupEx>();
        pair.spacing = lg.spacing;
        pair.padding = lg.padding;
        RectTransform p0 = UI("p0", pair.transform, 0, 0), p1 = UI("p1", pair.transform, 0, 0);
        lua.GetFunction("Grid").Call(pair, "UpperRight");
        Assert.Equal(new Vector2(220, -57), At(p0));
        Assert.Equal(new Vector2(110, -57), At(p1));

        RectTransform extra = UI("extra", null, 0, 0);
        // InsertContent returns the rect it inserted; at index 1 the rect takes column 1, x 165,
        // and pushes kids[1] on to column 2, x 275.
        Assert.Same(extra, lua.GetFunction("Insert").Call(lg, extra)[0]);
        Assert.Equal(new Vector2(165, -57), At(extra));
        Assert.Equal(new Vector2(275, -57), At(kids[1]));

        // A horizontal list from the left ends on the right: a pull past 1.2 is its bottom, one
        // past the start is not.
        lua.DoString("function Bottom(lg, x, y) return lg:CheckScrollToBottom({x = x, y = y}) end");
        LuaFunction bottom = lua.GetFunction("Bottom");
        Assert.True((bool)bottom.Call(lg, 1.3, 0)[0]);
        Assert.False((bool)bottom.Call(lg, -0.3, 0)[0]);

        // A long grid of 30 in 3 columns, 3 rows in view: index 10 starts row 3, which comes to the top.
        lg.layoutType = LayoutRule.LayoutType.TableView;
        lg.direct = LayoutRule.Direction.Vertical;
        // Pos returns the start position's y, used below as a normalized scroll value, and its z,
        // which equals the index asked for.
        object[] pos = lua.GetFunction("Pos").Call(lg, 10);
        Assert.Equal(10.0, pos[1]);
        sr.verticalNormalizedPosition = (float)(double)pos[0];
        // The content must be scrolled past 7 + 2 x 110 + 100 = 327, the bottom edge of the third
        // row, but no further than 7 + 3 x 110 = 337, the top of the following row.
        Assert.InRange(content.anchoredPosition.y, 7 + 110 * 2 + 100 + 0.1f, 7 + 110 * 3);
        // A vertical list from the bottom starts at 0: a pull below it is not its bottom.
        lg.startCorner = LayoutGroupEx.Corner.LowerLeft;
        Assert.False((bool)bottom.Call(lg, 0, -0.3)[0]);
    }

    [Fact]
    public void J26_TableViewExBuildsRecyclesAndReportsTouchesToLua()
    {
        LuaState lua = TestHost.Lua();
        EventSystem es = new GameObject("events").AddComponent<EventSystem>();
        ScrollRect sr = View<ScrollRect>(330, 330);
        TableViewEx tv = sr.gameObject.AddComponent<TableViewEx>();
        sr.gameObject.SetActive(true);
        tv.direct = LayoutRule.Direction.Vertical;
        tv.layoutGroup.constraint = LayoutGroupEx.Constraint.FixedColumnCount;
        tv.layoutGroup.constraintCount = 3;
        tv.layoutGroup.spacing = new Vector2(10, 10);
        tv.SetCellSize(new Vector2(100, 100));
        tv.SetTotalCellCount(30);
        var cells = new GameObject[30];
        for (int i = 0; i < 30; i++) cells[i] = Pic("cell" + (i + 1), null, 100, 100);
        lua.DoString(@"
log = {}
function Handlers(cells)
  return function(i) log[#log + 1] = 'at' .. i return cells[i - 1] end,
    function(i) log[#log + 1] = 'rc' .. i end,
    function(cell, i) log[#log + 1] = tostring(cell) .. ' ' .. i end
end");
        object[] fs = lua.GetFunction("Handlers").Call((object)cells);
        int[] events = { HandlerEvent.TABLEVIEW_CELLATINDEX, HandlerEvent.TABLEVIEW_CELL_RECYCLE, HandlerEvent.TABLEVIEW_TOUCHED };
        for (int i = 0; i < 3; i++) tv.ScriptHandleResgister(events[i], (LuaFunction)fs[i]);

        // ReloadData(true) builds cell 1 at once and then one cell per frame, as at1 followed by
        // at2 shows.
        tv.ReloadData(true);
        Assert.Equal("at1", Log(lua));
        Engine.RunFrame();
        Assert.Equal("at2", Log(lua));
        // Hidden in the middle of its first load, the table finishes it when it is shown again.
        sr.gameObject.SetActive(false);
        Engine.RunFrame();
        sr.gameObject.SetActive(true);
        Assert.True(Engine.RunUntil(() => !tv.IsAsyncLoading, 30));
        Assert.True(sr.vertical);
        // Fifteen cells, five rows of three, are in use once loading ends.
        Assert.Equal(15, tv.usingQueue.Count);
        foreach (TableViewCell cell in tv.usingQueue)
            Assert.Equal(new Vector2(55 + 110 * ((cell.index - 1) % 3), -50 - 110 * ((cell.index - 1) / 3)), At(cell));
        Log(lua);

        // The content holds 10 rows, 10 x 100 + 9 x 10 = 1090 high, and scrolls 1090 - 330 = 760,
        // so 0.5 lifts it 380: rows one to three are recycled last-first and rows six to eight are
        // requested.
        sr.verticalNormalizedPosition = 0.5f;
        Assert.Equal("rc9,rc8,rc7,rc6,rc5,rc4,rc3,rc2,rc1,at16,at17,at18,at19,at20,at21,at22,at23,at24", Log(lua));
        Assert.False(cells[0].activeSelf);
        // Cell 14 is in column 1, row 4: (55 + 110, -50 - 4 x 110).
        Assert.Equal(new Vector2(165, -490), At(cells[13]));

        // The content is 380 up, so the screen point 130 below the view's top is over cell 14.
        var hits = new List<RaycastResult>();
        var pointer = new PointerEventData(es) { position = new Vector2(165, 200) };
        es.RaycastAll(pointer, hits);
        Assert.Same(cells[13], hits[0].gameObject);
        ExecuteEvents.ExecuteHierarchy(hits[0].gameObject, pointer, ExecuteEvents.pointerClickHandler);
        // The touch handler receives the cell object, printed by tostring, followed by its index.
        Assert.Equal("cell14 (UnityEngine.GameObject) 14", Log(lua));
    }

    [Fact]
    public void J27_TableCardListScalesOrdersHidesAndTogglesArrows()
    {
        TestHost.NewPlayer();
        TableCardList list = View<TableCardList>(600, 200);
        Image left = Pic("left", list.transform, 20, 20).GetComponent<Image>();
        Image right = Pic("right", list.transform, 20, 20).GetComponent<Image>();
        // The arrow images are private serialized fields, so reflection sets them.
        Serialized(list, "m_Left", left);
        Serialized(list, "m_Right", right);
        GameObject card = Pic("card", null, 0, 0);
        card.SetActive(false);
        list.cell = card;
        list.gameObject.SetActive(true);
        list.SetCellSize(new Vector2(100, 150));
        list.SetTotalCellCount(20);
        list.ReloadData(true);
        // Hidden in the middle of its first load, the list finishes it when it is shown again.
        Engine.RunFrame();
        list.gameObject.SetActive(false);
        Engine.RunFrame();
        list.gameObject.SetActive(true);
        Assert.True(Engine.RunUntil(() => !list.IsAsyncLoading, 30));
        Assert.True(list.horizontal);
        Assert.Equal(11, list.usingQueue.Count);
        Assert.NotNull(list.usingQueue[0].GetComponent<UIDragEvent>());

        // Half way, cards 8..18 are in use; 8 and 9 stand in the full-size zone, 11 on are small, and
        // those past the shown count (16 on) are hidden.
        list.horizontalNormalizedPosition = 0.5f;
        LayoutGroupPro pro = list.layoutGroup;
        var byIndex = new Dictionary<int, TableViewCell>();
        foreach (TableViewCell c in list.usingQueue) byIndex[c.index] = c;
        // Range(8, 11) yields the eleven indexes 8 through 18.
        Assert.Equal(System.Linq.Enumerable.Range(8, 11), new SortedSet<int>(byIndex.Keys));
        Assert.Equal(pro.maxScale, byIndex[8].transform.localScale.x);
        Assert.Equal(pro.maxScale, byIndex[9].transform.localScale.x);
        for (int i = 11; i <= 18; i++) Assert.Equal(pro.minScale, byIndex[i].transform.localScale.x, 4);
        for (int i = 8; i <= 18; i++) Assert.Equal(i < 16, byIndex[i].gameObject.activeSelf);
        TableViewCell top = null;
        // The card drawn on top is the active one with the highest sibling index; at this position
        // that is card 9.
        foreach (TableViewCell c in list.usingQueue)
            if (c.gameObject.activeSelf && (top == null || c.transform.GetSiblingIndex() > top.transform.GetSiblingIndex())) top = c;
        Assert.Equal(9, top.index);

        // At the far end only the left arrow shows; at the start only the right one does.
        list.horizontalNormalizedPosition = 1f;
        Assert.True(left.gameObject.activeSelf);
        Assert.False(right.gameObject.activeSelf);
        list.horizontalNormalizedPosition = 0f;
        Assert.False(left.gameObject.activeSelf);
        Assert.True(right.gameObject.activeSelf);

        // The gap from the spare width (600 less 3 full and 2 small cards) with a leaf count of 1
        // splits it in two.
        pro.bIsAutoLayoutGap = true;
        pro.leaves = 1;
        list.ReloadData(true);
        Assert.Equal(127.5f, pro.gap);

        // A view 200 wide takes 3 full cards (75 each) in part, one more for the edges, and the 2
        // edge cards.
        list.viewSize = new Vector2(200, 200);
        list.ReloadData(true);
        Assert.Equal(6, list.showCount);
        Assert.Equal(6, list.usingQueue.Count);
    }

    [Fact]
    public void J28_ScrollViewExLaysOutDragsToLuaAnimatesAndShowsArrows()
    {
        LuaState lua = TestHost.Lua();
        EventSystem es = new GameObject("events").AddComponent<EventSystem>();
        ScrollRect sr = View<ScrollRect>(200, 300);
        ScrollArrow arrows = sr.gameObject.AddComponent<ScrollArrow>();
        GameObject one = Pic("one", sr.transform, 20, 20), two = Pic("two", sr.transform, 20, 20);
        Serialized(arrows, "m_Arrow_one", one.GetComponent<Image>());
        Serialized(arrows, "m_Arrow_two", two.GetComponent<Image>());
        ScrollViewEx sv = sr.gameObject.AddComponent<ScrollViewEx>();
        sr.gameObject.SetActive(true);
        sv.direct = LayoutRule.Direction.Vertical;
        GameObject a = Pic("a", null, 150, 100), b = Pic("b", null, 150, 100), c = Pic("c", null, 150, 100);
        GameObject d = Pic("d", null, 150, 100), e = Pic("e", null, 150, 100);
        foreach (GameObject item in new[] { a, b, c }) sv.Add(item);
        sv.Insert(d, 0);
        // Insert at 0 puts d first, 99 lies past the end and appends e, and removing b leaves the
        // order d, a, c, e.
        sv.Insert(e, 99);
        sv.Remove(b);
        sv.ReloadData(true);
        // Ascending runs the way the offset grows (bottom up), and offset 0 shows the first items.
        GameObject[] order = { d, a, c, e };
        // Ascending stacks the 100-high items from y 50 in steps of 100, giving a node 150 wide
        // and 4 x 100 = 400 high.
        for (int i = 0; i < 4; i++) Assert.Equal(new Vector2(75, 50 + 100 * i), At(order[i]));
        Assert.Equal(new Vector2(150, 400), sv.layoutNode.rectTransform.rect.size);
        // At the first items of the 400 content in the 300 view, arrow one shows and arrow two is
        // hidden; Descending swaps them.
        Assert.True(one.activeSelf);
        Assert.False(two.activeSelf);
        sv.SetOrder(LayoutNode.Order.Descending);
        sv.ReloadData(true);
        for (int i = 0; i < 4; i++) Assert.Equal(new Vector2(75, 350 - 100 * i), At(order[i]));
        Assert.False(one.activeSelf);
        Assert.True(two.activeSelf);
        Engine.RunFrame();
        // Remove destroys b, and once the frame has run, Unity's overloaded bool reports it gone.
        Assert.False(b);

        lua.DoString(@"
log = {}
function On(name) return function(data, offest) log[#log + 1] = name .. string.format(' %.2f', offest.y) end end");
        var names = new Dictionary<int, string> { [HandlerEvent.SCROLLVIEW_BEGIN_DRAG] = "begin", [HandlerEvent.SCROLLVIEW_SCROLLING] = "drag", [HandlerEvent.SCROLLVIEW_END_DRAG] = "end", [HandlerEvent.SCROLLVIEW_DROP] = "drop" };
        foreach (var n in names) sv.ScriptHandleResgister(n.Key, (LuaFunction)lua.GetFunction("On").Call(n.Value)[0]);
        var hits = new List<RaycastResult>();
        var pointer = new PointerEventData(es) { position = new Vector2(50, 250) };
        es.RaycastAll(pointer, hits);
        Assert.Same(d, hits[0].gameObject);
        // The drag goes to the first drag handler above d, not to d itself.
        GameObject target = ExecuteEvents.GetEventHandler<IDragHandler>(hits[0].gameObject);
        ExecuteEvents.Execute(target, pointer, ExecuteEvents.beginDragHandler);
        // The 400 content scrolls 100 in the 300 view, so a 50 drag moves the offset from 1.00 to
        // 0.50.
        pointer.delta = new Vector2(0, 50);
        ExecuteEvents.Execute(target, pointer, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(target, pointer, ExecuteEvents.endDragHandler);
        ExecuteEvents.ExecuteHierarchy(hits[0].gameObject, pointer, ExecuteEvents.dropHandler);
        Assert.Equal("begin 1.00,drag 0.50,end 0.50,drop 0.50", Log(lua));

        // The animation toward offset 0 finishes within 10 frames, leaving the content at the full
        // 100 of its scroll.
        sv.PlayContentOffestAnim(0f, 0.25f);
        Assert.True(sv.IsPlayAnim);
        Assert.True(Engine.RunUntil(() => !sv.IsPlayAnim, 10));
        Assert.Equal(0f, sv.Offest.y);
        Assert.Equal(100f, sr.content.anchoredPosition.y);
        Assert.True(one.activeSelf);
        Assert.False(two.activeSelf);

        sv.direct = LayoutRule.Direction.Horizontal;
        sv.SetOrder(LayoutNode.Order.Ascending);
        sv.ReloadData(true);
        Engine.RunFrame();
        // Horizontally the 150-wide items sit at x 75, 225, 375 and 525.
        for (int i = 0; i < 4; i++) Assert.Equal(75 + 150 * i, At(order[i]).x);
        Assert.False(one.activeSelf);
        Assert.True(two.activeSelf);
        sr.horizontalNormalizedPosition = 1f;
        Assert.True(one.activeSelf);
        Assert.False(two.activeSelf);
    }

    [Fact]
    public void J29_ScrollArrowShowAndHideControlFollowsScrollbarSizeAndValue()
    {
        TestHost.NewPlayer();
        ScrollRect sr = View<ScrollRect>(200, 300);
        // Content 350 high in the 300 view; after a frame, with the bar at 300 / 350, neither
        // arrow shows.
        sr.content.sizeDelta = new Vector2(200, 350);
        Scrollbar bar = UI("bar", sr.transform, 10, 300).gameObject.AddComponent<Scrollbar>();
        sr.verticalScrollbar = bar;
        var control = sr.gameObject.AddComponent<ScrollArrowShowAndHideControl>();
        control.img_up = new GameObject("up");
        control.img_down = new GameObject("down");
        control.scrollbar = bar;
        // The control learns of scrollbar changes only through this listener.
        bar.onValueChanged.AddListener(v => control.onScrollbarValueChange());
        sr.gameObject.SetActive(true);
        Engine.RunFrame();
        Assert.False(control.img_up.activeSelf);
        Assert.False(control.img_down.activeSelf);

        sr.content.sizeDelta = new Vector2(200, 1000);
        sr.verticalNormalizedPosition = 0.5f;
        // The ScrollRect sizes the bar as view over content: 300 / 1000 = 0.3.
        Assert.Equal(0.3f, bar.size, 4);
        Assert.True(control.img_up.activeSelf);
        Assert.True(control.img_down.activeSelf);
        // At 0, the bottom, only the up arrow shows; at 1, the top, only the down arrow does.
        sr.verticalNormalizedPosition = 0f;
        Assert.True(control.img_up.activeSelf);
        Assert.False(control.img_down.activeSelf);
        sr.verticalNormalizedPosition = 1f;
        Assert.False(control.img_up.activeSelf);
        Assert.True(control.img_down.activeSelf);
    }
}
