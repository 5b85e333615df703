/*
 * Drives the Lua-facing UI event components through Unity's event system without an input module.
 * Setup builds the Lua runtime and a canvas-sized root, Ui places Image targets by screen
 * coordinates, and At raycasts to fill a PointerEventData. Send, Move, Press, Release and Click
 * then route events the way pointer input does, reusing one PointerEventData so that position,
 * delta, pressed object and dragged object carry from step to step. Each test hands components to
 * a Lua chunk that installs callbacks, plays a sequence of events, and reads back through Lua()
 * what the callbacks stored.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class InputTests
{
    /// <summary>
    /// Set by Setup; every Lua() read and GetFunction call goes through it, so Setup must run first
    /// in any test that uses them.
    /// </summary>
    LuaState lua;
    /// <summary>
    /// Default parent for Ui, replaced by each Setup.
    /// </summary>
    Transform canvas;

    /// <summary>The runtime with the chunk run, a 1000x1000 screen canvas and an event system.</summary>
    void Setup(string chunk)
    {
        lua = TestHost.Lua();
        lua.DoString(chunk);
        RectTransform root = new GameObject("Canvas").AddComponent<RectTransform>();
        root.sizeDelta = new Vector2(1000, 1000);
        canvas = root;
        // This becomes EventSystem.current, which At, Send and the tests' new PointerEventData
        // depend on.
        new GameObject("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>An Image whose screen rect is (x, y, w, h), drawn after what exists.</summary>
    GameObject Ui(string name, float x, float y, float w = 100, float h = 100, Transform parent = null)
    {
        var go = new GameObject(name);
        // SetParent with false keeps the local values, and the new child is last among its
        // siblings, so a later Ui is raycast in front of earlier ones that overlap it.
        go.transform.SetParent(parent ?? canvas, false);
        RectTransform rt = go.AddComponent<Image>().rectTransform;
        // With anchors and pivot at the lower-left, anchoredPosition is the lower-left corner
        // inside the parent, so Ui("b", 200, 0) covers x 200..300 and y 0..100 at the default
        // size.
        rt.anchorMin = rt.anchorMax = rt.pivot = Vector2.zero;
        rt.anchoredPosition = new Vector2(x, y);
        rt.sizeDelta = new Vector2(w, h);
        return go;
    }

    /// <summary>Pointer data at a screen point, with the front-most hit as its current raycast.</summary>
    static PointerEventData At(float x, float y, PointerEventData d = null)
    {
        // A new PointerEventData records the press position; a reused one keeps its press position
        // and its pressed and dragged objects.
        d = d ?? new PointerEventData(EventSystem.current) { pressPosition = new Vector2(x, y) };
        // Delta is taken before the position is overwritten: moving a reused d from (300, 300) to
        // (250, 200) gives (-50, -100), while a new d starts at zero, so its delta equals the
        // point.
        d.delta = new Vector2(x, y) - d.position;
        d.position = new Vector2(x, y);
        var hits = new List<RaycastResult>();
        EventSystem.current.RaycastAll(d, hits);
        // RaycastAll sorts hits front to back, so hits[0] is the top-most target; with no hit, the
        // default RaycastResult leaves gameObject null.
        d.pointerCurrentRaycast = hits.Count > 0 ? hits[0] : new RaycastResult();
        return d;
    }

    /// <summary>As the engine sends a press, release or click: to the first handler up from the hit.</summary>
    static void Send<T>(PointerEventData d, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler
    {
        // ExecuteHierarchy walks from the hit toward the root and stops at the first object with a
        // T handler, so a target without one hands the event to its parents.
        ExecuteEvents.ExecuteHierarchy(d.pointerCurrentRaycast.gameObject, d, f);
    }

    /// <summary>
    /// The chain from go up to the root, go first; empty when go is null, which Move uses for a
    /// pointer that had entered nothing.
    /// </summary>
    static List<GameObject> Up(GameObject go)
    {
        var list = new List<GameObject>();
        for (Transform t = go == null ? null : go.transform; t != null; t = t.parent) list.Add(t.gameObject);
        return list;
    }

    /// <summary>As the input module moves the pointer: exit to what it left and enter to what it reached, short
    /// of their common parents, then begin-drag (once) and drag to the pressed drag handler.</summary>
    static PointerEventData Move(PointerEventData d, float x, float y)
    {
        At(x, y, d);
        // left comes from the previous pointerEnter, so At must already have run, but pointerEnter
        // must not yet have been replaced.
        List<GameObject> left = Up(d.pointerEnter), reached = Up(d.pointerCurrentRaycast.gameObject);
        // Objects on both chains, such as the canvas when moving between two of its children, get
        // neither exit nor enter.
        foreach (GameObject g in left) if (!reached.Contains(g)) ExecuteEvents.Execute(g, d, ExecuteEvents.pointerExitHandler);
        d.pointerEnter = d.pointerCurrentRaycast.gameObject;
        foreach (GameObject g in reached) if (!left.Contains(g)) ExecuteEvents.Execute(g, d, ExecuteEvents.pointerEnterHandler);
        // Without a drag handler recorded by Press, a move only updates hover.
        if (d.pointerDrag == null) return d;
        // The dragging flag makes begin-drag fire only on the first move after a press; later
        // moves send drag alone.
        if (!d.dragging) ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.beginDragHandler);
        d.dragging = true;
        ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.dragHandler);
        return d;
    }

    /// <summary>As the input module presses: down up from the hit, which sets the pressed object and the drag handler.</summary>
    static void Press(PointerEventData d)
    {
        GameObject hit = d.pointerCurrentRaycast.gameObject;
        d.pointerPressRaycast = d.pointerCurrentRaycast;
        // The object that handled the down becomes pointerPress; if none did, the nearest click
        // handler stands in, so a click can still follow.
        d.pointerPress = ExecuteEvents.ExecuteHierarchy(hit, d, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit);
        // The drag handler is looked up from the hit, independent of which object took the down.
        d.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(hit);
    }

    /// <summary>As the input module releases: up to the pressed object, click if it is still under the pointer, drop and end-drag.</summary>
    static void Release(PointerEventData d)
    {
        GameObject hit = d.pointerCurrentRaycast.gameObject;
        ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerUpHandler);
        // A click is sent only if the pressed object is still the click handler above what is
        // under the pointer now; after Move(d, 1500, ...) the release sends up but no click.
        if (d.pointerPress != null && d.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit))
            ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerClickHandler);
        if (d.dragging)
        {
            // Drop goes to whatever is under the pointer at release, end-drag to the object that
            // was dragged.
            ExecuteEvents.ExecuteHierarchy(hit, d, ExecuteEvents.dropHandler);
            ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.endDragHandler);
        }
        // Clearing the press and drag state lets the same d be pressed again, as the repeated
        // Click calls do.
        d.pointerPress = d.pointerDrag = null;
        d.dragging = false;
    }

    /// <summary>
    /// Press and release at one point with no move between, so no drag events are sent.
    /// </summary>
    static void Click(PointerEventData d)
    {
        Press(d);
        Release(d);
    }

    /// <summary>
    /// Evaluates expr as a returned Lua value and takes the first result; Lua numbers come back as
    /// double, hence the 1.0 and (double) comparisons.
    /// </summary>
    object Lua(string expr) { return lua.DoString("return " + expr)[0]; }

    [Fact]
    public void J31_EventReceiverSendsEventDataToLuaAndDisposesOnDestroy()
    {
        // Each handler stores the data it receives, so Assert.Same proves the very C# object
        // reached Lua.
        Setup("R = {} function R.set(c) c.OnPointerClickEvent = function(d) R.click = d end c.OnDragEvent = function(d) R.drag = d end c.OnSubmitEvent = function(d) R.submit = d end end");
        EventReceiver r = Ui("r", 0, 0).AddComponent<EventReceiver>();
        lua.GetFunction("R.set").Call(r);
        PointerEventData d = At(50, 50);
        Send(d, ExecuteEvents.pointerClickHandler);
        Send(d, ExecuteEvents.dragHandler);
        var submit = new BaseEventData(EventSystem.current);
        // Submit is not a pointer event, so it goes straight to the receiver with base event data.
        ExecuteEvents.Execute(r.gameObject, submit, ExecuteEvents.submitHandler);
        Assert.Same(d, Lua("R.click"));
        Assert.Same(d, Lua("R.drag"));
        Assert.Same(submit, Lua("R.submit"));

        // Destroying the component clears the Lua callbacks it held.
        Object.DestroyImmediate(r);
        Assert.Null(r.OnPointerClickEvent);
        Assert.Null(r.OnSubmitEvent);
    }

    [Fact]
    public void J32_UIButtonEventTriggerGivesCodesByFitter()
    {
        Setup("B = {log = {}} function B.rec(mode, d) B.log[#B.log + 1] = mode end");
        // a covers x 0..100 with WITHOUT_DRAG and b covers x 200..300 with ALL; the loop's x 50
        // and 250 hit each once.
        GameObject pointerOnly = Ui("a", 0, 0), all = Ui("b", 200, 0);
        pointerOnly.AddComponent<UIButtonEventTrigger>().SetupListener(TouchEventFitter.WITHOUT_DRAG, lua.GetFunction("B.rec"));
        all.AddComponent<UIButtonEventTrigger>().SetupListener(TouchEventFitter.ALL, lua.GetFunction("B.rec"));
        foreach (float x in new float[] { 50, 250 })
        {
            PointerEventData d = At(x, 50);
            ExecuteEvents.Execute(d.pointerCurrentRaycast.gameObject, d, ExecuteEvents.pointerEnterHandler);
            Send(d, ExecuteEvents.pointerDownHandler);
            // Exit is sent before up, so the up that follows arrives after the pointer has left
            // and is logged as CANCEL.
            ExecuteEvents.Execute(d.pointerCurrentRaycast.gameObject, d, ExecuteEvents.pointerExitHandler);
            Send(d, ExecuteEvents.pointerUpHandler);
            Send(d, ExecuteEvents.beginDragHandler);
            Send(d, ExecuteEvents.dragHandler);
            Send(d, ExecuteEvents.endDragHandler);
            Send(d, ExecuteEvents.dropHandler);
        }
        // Both triggers log the same four pointer codes, and only b, set to ALL, adds the four
        // drag codes, so WITHOUT_DRAG leaves drag events unreported.
        int[] m = { TouchEventMode.POINTER_ENTER, TouchEventMode.POINTER_DOWN, TouchEventMode.POINTER_EXIT, TouchEventMode.CANCEL };
        var want = new List<int>(m);
        want.AddRange(m);
        want.AddRange(new[] { TouchEventMode.BEGIN_DRAG, TouchEventMode.DRAG, TouchEventMode.END_DRAG, TouchEventMode.DROP });
        Assert.Equal(string.Join(",", want), Lua("table.concat(B.log, ',')"));
    }

    [Fact]
    public void J33_GuidePassEventAsksLuaAndPassesClickBeneath()
    {
        // The filter callback records the screen x and answers through isRaycastLocationValid: the
        // guide accepts points left of x 500 and lets the rest fall through.
        Setup(@"G = {} function G.set(g, r)
            g.OnCanvasRaycastFilterEvent = function(sp, cam) G.asked = sp.x g.isRaycastLocationValid = sp.x < 500 end
            g.OnPointerClickEvent = function(d) G.click = d end
            r.OnPointerClickEvent = function(d) G.button = d end end");
        // The button is a 1000x100 strip along the bottom; the guide, created later, covers the
        // whole canvas in front of it.
        EventReceiver button = Ui("button", 0, 0, 1000, 100).AddComponent<EventReceiver>();
        GuidePassEvent guide = Ui("guide", 0, 0, 1000, 1000).AddComponent<GuidePassEvent>();
        lua.GetFunction("G.set").Call(guide, button);

        // At x 600 the guide declines, so the raycast lands on the button beneath, and the Lua
        // filter has seen 600.
        Assert.Same(button.gameObject, At(600, 50).pointerCurrentRaycast.gameObject);
        Assert.Equal(600.0, Lua("G.asked"));
        Assert.False(guide.isRaycastLocationValid);

        PointerEventData d = At(100, 50);
        Assert.Same(guide.gameObject, d.pointerCurrentRaycast.gameObject);
        // At x 100 the guide is hit; it reports the click to Lua and also passes the same data to
        // the button below.
        Click(d);
        Assert.Same(d, Lua("G.click"));
        Assert.Same(d, Lua("G.button"));
    }

    [Fact]
    public void J34_ScrollViewPassEventPassesDragBeneathAndClickToLua()
    {
        Setup("S = {} function S.set(s) s.OnPointerClickEvent = function(d) S.click = d end end");
        GameObject view = Ui("view", 0, 0, 500, 500);
        RectTransform content = new GameObject("content").AddComponent<RectTransform>();
        content.SetParent(view.transform, false);
        content.anchorMin = content.anchorMax = content.pivot = Vector2.zero;
        content.sizeDelta = new Vector2(1000, 1000);
        view.AddComponent<ScrollRect>().content = content;
        Ui("item", 0, 0, 1000, 1000, content); // the first hit beneath is an item of the list, not the view
        // pass lies over both the view and the item, so every pointer event reaches it first.
        ScrollViewPassEvent pass = Ui("pass", 0, 0, 500, 500).AddComponent<ScrollViewPassEvent>();
        lua.GetFunction("S.set").Call(pass);

        PointerEventData d = At(300, 300);
        Send(d, ExecuteEvents.beginDragHandler);
        // Reusing d gives the drag a delta of (-50, -100); pass hands the drag to the ScrollRect
        // beneath, which moves the content by exactly that much.
        Send(At(250, 200, d), ExecuteEvents.dragHandler);
        Send(d, ExecuteEvents.endDragHandler);
        Assert.Equal(-50, content.anchoredPosition.x, 3);
        Assert.Equal(-100, content.anchoredPosition.y, 3);
        // After the drag, the click on pass still reaches Lua.
        Click(d);
        Assert.Same(d, Lua("S.click"));
    }

    [Fact]
    public void J35_UIPassEventCallsLuaAndPassesClickWhileIsPass()
    {
        Setup(@"P = {n = 0} function P.set(p, r) P.p = p
            p.OnPointerClickEvent = function(d) P.click = d end
            p.OnBeginDragEvent = function(mode, d) P.drag = mode end
            r.OnPointerClickEvent = function(d) P.n = P.n + 1 end end");
        EventReceiver under = Ui("under", 0, 0).AddComponent<EventReceiver>();
        // pass and under share the square at 0..100; pass is created later, so it is hit first.
        lua.GetFunction("P.set").Call(Ui("pass", 0, 0).AddComponent<UIPassEvent>(), under);
        PointerEventData d = At(50, 50);
        // One click reaches Lua on pass and is passed on to under, raising P.n to 1.
        Click(d);
        Send(d, ExecuteEvents.beginDragHandler);
        Assert.Same(d, Lua("P.click"));
        Assert.Equal((double)TouchEventMode.BEGIN_DRAG, Lua("P.drag"));
        Assert.Equal(1.0, Lua("P.n"));
        // With isPass false the second click stops at pass, so P.n stays 1.
        lua.DoString("P.p.isPass = false");
        Click(d);
        Assert.Equal(1.0, Lua("P.n"));
    }

    [Fact]
    public void J35_UIDropEventTargetSeesTheDrop()
    {
        Setup($@"D = {{}} function D.set(a, b)
            a:RegisterHandler(function(mode, d) a.isRaycastLocationValid = mode ~= {TouchEventMode.BEGIN_DRAG} end)
            b:RegisterHandler(function(mode, d) if mode == {TouchEventMode.DROP} then D.drop = d end end) end");
        // b covers x 0..200 and a covers x 150..250 in front of it, so x 160 and 170 lie over
        // both.
        UIDropEvent b = Ui("b", 0, 0, 200).AddComponent<UIDropEvent>(), a = Ui("a", 150, 0).AddComponent<UIDropEvent>();
        lua.GetFunction("D.set").Call(a, b);
        PointerEventData d = At(160, 50);
        Assert.Same(a.gameObject, d.pointerCurrentRaycast.gameObject);
        d.pointerDrag = a.gameObject;
        Send(d, ExecuteEvents.beginDragHandler);
        // At(170, 50, d) is evaluated before the drag is sent, so the raycast runs while a's
        // begin-drag handler has made it invalid and lands on b; the drag handler then sets a
        // valid again.
        ExecuteEvents.Execute(d.pointerDrag, At(170, 50, d), ExecuteEvents.dragHandler);
        // Drop follows the stored raycast to b, which keeps the data.
        Send(d, ExecuteEvents.dropHandler);
        ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.endDragHandler);
        Assert.Same(d, Lua("D.drop"));
        Assert.True(a.isRaycastLocationValid);
    }

    [Fact]
    public void J35_UIEventsTriggerServesRegisteredChildren()
    {
        // Each registered callback appends its letter followed by the mode number it receives, so
        // the expected string fixes both the order and the codes of every event.
        Setup(@"E = {log = {}} function E.f(name) return function(mode, d) E.log[#E.log + 1] = name .. mode end end
            function E.set(t, c1, c2, c3) E.t = t E.c1 = c1
            t:Register(c1, 2, E.f('a')) t:Register(c2, 0, E.f('b'))
            E.added = UIEventsTrigger.AddButtonClick(c3, 1, E.f('c'))
            E.outside = t:bindButtonClick(c3, 0, E.f('x')) end");
        GameObject panel = Ui("panel", 0, 0, 1000);
        // c1 and c2 are children of the 1000-wide panel, while c3 sits at y 500 directly under the
        // canvas, outside the panel.
        GameObject c1 = Ui("c1", 0, 0, 100, 100, panel.transform), c2 = Ui("c2", 200, 0, 100, 100, panel.transform), c3 = Ui("c3", 0, 500);
        lua.GetFunction("E.set").Call(panel.AddComponent<UIEventsTrigger>(), c1, c2, c3);
        Click(At(50, 50));
        Click(At(250, 50));
        Click(At(50, 550));
        // Hover and press on c1, a short move within it, a move off to x 1500 where nothing is
        // hit, and release there; then the same press-and-leave on c3.
        PointerEventData d = Move(new PointerEventData(EventSystem.current), 50, 50);
        Press(d);
        Move(Move(d, 60, 50), 1500, 50);
        Release(d);
        d = Move(new PointerEventData(EventSystem.current), 50, 550);
        Press(d);
        Release(Move(d, 1500, 550));
        // After Remove, the click on c1 adds nothing: the expected log ends with the entries from
        // c3.
        lua.DoString("E.t:Remove(E.c1)");
        Click(At(50, 50));
        Assert.Equal("a0,a1,a9,b9,c0,c1,c9,a2,a0,a5,a6,a3,a6,a4,a7,c2,c0,c3,c4", Lua("table.concat(E.log, ',')"));
        Assert.Equal(true, Lua("E.added"));
        Assert.Equal(false, Lua("E.outside"));
    }

    [Fact]
    public void J35_UIScreenClickEventCallsLuaOnTapAndEscape()
    {
        Setup("C = {tap = 0, esc = 0} function C.set(c) c.OnScreenClickEvent = function() C.tap = C.tap + 1 end c.OnEscapeClickEvent = function() C.esc = C.esc + 1 end end");
        lua.GetFunction("C.set").Call(new GameObject("screen").AddComponent<UIScreenClickEvent>());
        Engine.RunFrame();
        // The mouse press spans two frames yet counts as one tap, and Escape counts once.
        Input.PressKey(KeyCode.Mouse0);
        Engine.RunFrame();
        Engine.RunFrame();
        Input.PressKey(KeyCode.Escape);
        Engine.RunFrame();
        Assert.Equal(1.0, Lua("C.tap"));
        Assert.Equal(1.0, Lua("C.esc"));
    }

    [Fact]
    public void J36_LotteryCardDragMovesCardsOneSlotAndResets()
    {
        Setup("L = {ends = 0} LotteryCardDragManager.DragEndCallLuaFunction = function() L.ends = L.ends + 1 end");
        var cards = new GameObject("cards");
        var names = new List<string>();
        // The loops make 21 siblings 100 apart: emptyNode11 down to emptyNode1 at x 0..1000, then
        // cardNode1..10 at x 1100..2000.
        for (int i = 11; i >= 1; i--) names.Add("emptyNode" + i);
        for (int i = 1; i <= 10; i++) names.Add("cardNode" + i);
        for (int i = 0; i < names.Count; i++)
        {
            var card = new GameObject(names[i]);
            card.transform.SetParent(cards.transform);
            card.transform.localPosition = new Vector3(i * 100, 0, 0);
        }
        LotteryCardDragManager manager = cards.AddComponent<LotteryCardDragManager>();
        Ui("area", 0, 0, 1000, 1000).AddComponent<LotteryCardDrag>().manager = manager;
        Engine.RunFrame();

        PointerEventData d = At(500, 500);
        Send(d, ExecuteEvents.pointerDownHandler);
        // A drag 100 to the left, the spacing of one slot.
        Send(At(400, 500, d), ExecuteEvents.dragHandler);
        Send(d, ExecuteEvents.pointerUpHandler);
        // The end callback fires within 30 frames; by then emptyNode11 has wrapped from 0 to the
        // far end at 2000, emptyNode10 has moved from 100 to 0, and the selected index has gone
        // from 1 to 2.
        Assert.True(Engine.RunUntil(() => (double)Lua("L.ends") == 1, 30));
        Assert.Equal(2000, cards.transform.Find("emptyNode11").localPosition.x);
        Assert.Equal(0, cards.transform.Find("emptyNode10").localPosition.x);
        Assert.Equal(2.0, Lua("LotteryCardDragManager.curSelectCardIndex"));

        // Reset fires the end callback a second time and puts each node back at i * 100 with the
        // index at 1.
        lua.DoString("LotteryCardDragManager.mcResetCardPosition()");
        Assert.True(Engine.RunUntil(() => (double)Lua("L.ends") == 2, 30));
        for (int i = 0; i < names.Count; i++)
            Assert.Equal(i * 100, cards.transform.Find(names[i]).localPosition.x);
        Assert.Equal(1, LotteryCardDragManager.curSelectCardIndex);
    }

    [Fact]
    public void J37_AnimatorEventReachesListenerAndHitFlashesForAFifthOfASecond()
    {
        TestHost.NewPlayer();
        var go = new GameObject("unit");
        AnimatorEventReceiver receiver = go.AddComponent<AnimatorEventReceiver>();
        AnimatorEventObject got = null;
        receiver.listener = o => got = o;
        for (int i = 0; i < 4; i++) receiver.createAnimatorEventObject();
        // The message argument "3:0.5" arrives as storeId 3 and stageId 0.5.
        go.SendMessage("onAnimatorEvent", "3:0.5");
        Assert.Equal(3, got.storeId);
        Assert.Equal(0.5f, got.stageId);

        var skin = new GameObject("skin");
        skin.transform.SetParent(go.transform);
        var flash = new Material();
        // The flash material is the second of the skin's two materials.
        skin.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material(), flash };
        go.AddComponent<Hit>();
        go.SendMessage("doHit");
        Assert.Equal(1, flash.GetFloat("_IsHit"));
        float start = Time.time;
        // _IsHit drops back to 0 within 20 frames, between 0.2 and 0.3 seconds after the hit.
        Assert.True(Engine.RunUntil(() => flash.GetFloat("_IsHit") == 0, 20));
        Assert.InRange(Time.time - start, 0.2f, 0.3f);
    }
}
