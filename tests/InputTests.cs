using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class InputTests
{
    LuaState lua;
    Transform canvas;

    /// <summary>The runtime with the chunk run, a 1000x1000 screen canvas and an event system.</summary>
    void Setup(string chunk)
    {
        lua = TestHost.Lua();
        lua.DoString(chunk);
        RectTransform root = new GameObject("Canvas").AddComponent<RectTransform>();
        root.sizeDelta = new Vector2(1000, 1000);
        canvas = root;
        new GameObject("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>An Image whose screen rect is (x, y, w, h), drawn after what exists.</summary>
    GameObject Ui(string name, float x, float y, float w = 100, float h = 100, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent ?? canvas, false);
        RectTransform rt = go.AddComponent<Image>().rectTransform;
        rt.anchorMin = rt.anchorMax = rt.pivot = Vector2.zero;
        rt.anchoredPosition = new Vector2(x, y);
        rt.sizeDelta = new Vector2(w, h);
        return go;
    }

    /// <summary>Pointer data at a screen point, with the front-most hit as its current raycast.</summary>
    static PointerEventData At(float x, float y, PointerEventData d = null)
    {
        d = d ?? new PointerEventData(EventSystem.current) { pressPosition = new Vector2(x, y) };
        d.delta = new Vector2(x, y) - d.position;
        d.position = new Vector2(x, y);
        var hits = new List<RaycastResult>();
        EventSystem.current.RaycastAll(d, hits);
        d.pointerCurrentRaycast = hits.Count > 0 ? hits[0] : new RaycastResult();
        return d;
    }

    /// <summary>As the engine sends a press, release or click: to the first handler up from the hit.</summary>
    static void Send<T>(PointerEventData d, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler
    {
        ExecuteEvents.ExecuteHierarchy(d.pointerCurrentRaycast.gameObject, d, f);
    }

    static void Click(PointerEventData d)
    {
        Send(d, ExecuteEvents.pointerDownHandler);
        Send(d, ExecuteEvents.pointerUpHandler);
        Send(d, ExecuteEvents.pointerClickHandler);
    }

    object Lua(string expr) { return lua.DoString("return " + expr)[0]; }

    [Fact]
    public void J31_EventReceiverSendsEventDataToLuaAndDisposesOnDestroy()
    {
        Setup("R = {} function R.set(c) c.OnPointerClickEvent = function(d) R.click = d end c.OnDragEvent = function(d) R.drag = d end c.OnSubmitEvent = function(d) R.submit = d end end");
        EventReceiver r = Ui("r", 0, 0).AddComponent<EventReceiver>();
        lua.GetFunction("R.set").Call(r);
        PointerEventData d = At(50, 50);
        Send(d, ExecuteEvents.pointerClickHandler);
        Send(d, ExecuteEvents.dragHandler);
        var submit = new BaseEventData(EventSystem.current);
        ExecuteEvents.Execute(r.gameObject, submit, ExecuteEvents.submitHandler);
        Assert.Same(d, Lua("R.click"));
        Assert.Same(d, Lua("R.drag"));
        Assert.Same(submit, Lua("R.submit"));

        Object.DestroyImmediate(r);
        Assert.Null(r.OnPointerClickEvent);
        Assert.Null(r.OnSubmitEvent);
    }

    [Fact]
    public void J32_UIButtonEventTriggerGivesCodesByFitter()
    {
        Setup("B = {log = {}} function B.rec(mode, d) B.log[#B.log + 1] = mode end");
        GameObject pointerOnly = Ui("a", 0, 0), all = Ui("b", 200, 0);
        pointerOnly.AddComponent<UIButtonEventTrigger>().SetupListener(TouchEventFitter.WITHOUT_DRAG, lua.GetFunction("B.rec"));
        all.AddComponent<UIButtonEventTrigger>().SetupListener(TouchEventFitter.ALL, lua.GetFunction("B.rec"));
        foreach (float x in new float[] { 50, 250 })
        {
            PointerEventData d = At(x, 50);
            ExecuteEvents.Execute(d.pointerCurrentRaycast.gameObject, d, ExecuteEvents.pointerEnterHandler);
            Send(d, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(d.pointerCurrentRaycast.gameObject, d, ExecuteEvents.pointerExitHandler);
            Send(d, ExecuteEvents.pointerUpHandler);
            Send(d, ExecuteEvents.beginDragHandler);
            Send(d, ExecuteEvents.dragHandler);
            Send(d, ExecuteEvents.endDragHandler);
            Send(d, ExecuteEvents.dropHandler);
        }
        int[] m = { TouchEventMode.POINTER_ENTER, TouchEventMode.POINTER_DOWN, TouchEventMode.POINTER_EXIT, TouchEventMode.CANCEL };
        var want = new List<int>(m);
        want.AddRange(m);
        want.AddRange(new[] { TouchEventMode.BEGIN_DRAG, TouchEventMode.DRAG, TouchEventMode.END_DRAG, TouchEventMode.DROP });
        Assert.Equal(string.Join(",", want), Lua("table.concat(B.log, ',')"));
    }

    [Fact]
    public void J33_GuidePassEventAsksLuaAndPassesClickBeneath()
    {
        Setup(@"G = {} function G.set(g, r)
            g.OnCanvasRaycastFilterEvent = function(sp, cam) G.asked = sp.x g.isRaycastLocationValid = sp.x < 500 end
            g.OnPointerClickEvent = function(d) G.click = d end
            r.OnPointerClickEvent = function(d) G.button = d end end");
        EventReceiver button = Ui("button", 0, 0, 1000, 100).AddComponent<EventReceiver>();
        GuidePassEvent guide = Ui("guide", 0, 0, 1000, 1000).AddComponent<GuidePassEvent>();
        lua.GetFunction("G.set").Call(guide, button);

        Assert.Same(button.gameObject, At(600, 50).pointerCurrentRaycast.gameObject);
        Assert.Equal(600.0, Lua("G.asked"));
        Assert.False(guide.isRaycastLocationValid);

        PointerEventData d = At(100, 50);
        Assert.Same(guide.gameObject, d.pointerCurrentRaycast.gameObject);
        Click(d);
        Assert.Same(d, Lua("G.click"));
        Assert.Same(d, Lua("G.button"));
    }
}
