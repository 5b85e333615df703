/*
 * Routes a UI element's pointer and drag events to a single Lua function, which SetupListener
 * registers per event mode in a dictionary. Each overridden handler looks up its mode and, if
 * found, calls the function with the mode and the event data, so script tells events apart by the
 * first argument. The overrides do not call the EventTrigger base, so inspector triggers for these
 * events are not run; events left unoverridden, such as click, still go through the base class.
 * Clear disposes the function, which makes this component its owner.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using LuaInterface;


public class UIButtonEventTrigger : EventTrigger
{
    /// <summary>
    /// Set when the pointer leaves and cleared when it enters, so a release after leaving is
    /// reported as CANCEL.
    /// </summary>
    private bool isExit = false;
    //用于记录每一个前端响应事件所能触发的LUA函数
    private Dictionary<int, LuaFunction> handlers = new Dictionary<int, LuaFunction>();
    /// <summary>
    /// The one function that every registered mode maps to. SetupListener compares against it to
    /// decide whether to dispose the previous function.
    /// </summary>
    private LuaFunction luafunction;
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (!handlers.ContainsKey(TouchEventMode.POINTER_DOWN)) return;

        LuaFunction func = handlers[TouchEventMode.POINTER_DOWN];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(TouchEventMode.POINTER_DOWN);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        isExit = false;
        if (!handlers.ContainsKey(TouchEventMode.POINTER_ENTER)) return;
        LuaFunction func = handlers[TouchEventMode.POINTER_ENTER];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(TouchEventMode.POINTER_ENTER);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }


    public override void OnPointerExit(PointerEventData eventData)
    {
        isExit = true;
        if (!handlers.ContainsKey(TouchEventMode.POINTER_EXIT)) return;
        LuaFunction func = handlers[TouchEventMode.POINTER_EXIT];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(TouchEventMode.POINTER_EXIT);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }


    /// <summary>
    /// A release is looked up under POINTER_UP whether or not the pointer left, but the mode pushed
    /// is CANCEL after an exit, so script can tell a release outside the element from one inside.
    /// </summary>
    public override void OnPointerUp(PointerEventData eventData)
    {
        int type;
        if (isExit)
            type = TouchEventMode.CANCEL;
        else
            type = TouchEventMode.POINTER_UP;
        if (!handlers.ContainsKey(TouchEventMode.POINTER_UP)) return;
        LuaFunction func = handlers[TouchEventMode.POINTER_UP];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(type);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Drag modes are only in the table when SetupListener ran with ALL; otherwise this and the
    /// other drag handlers return at once.
    /// </summary>
    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (!handlers.ContainsKey(TouchEventMode.BEGIN_DRAG)) return;
        LuaFunction func = handlers[TouchEventMode.BEGIN_DRAG];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(TouchEventMode.BEGIN_DRAG);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (!handlers.ContainsKey(TouchEventMode.END_DRAG)) return;
        LuaFunction func = handlers[TouchEventMode.END_DRAG];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(TouchEventMode.END_DRAG);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }

    public override void OnDrop(PointerEventData eventData)
    {
        if (!handlers.ContainsKey(TouchEventMode.DROP)) return;
        LuaFunction func = handlers[TouchEventMode.DROP];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(TouchEventMode.DROP);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }


    public override void OnDrag(PointerEventData eventData)
    {
        if (!handlers.ContainsKey(TouchEventMode.DRAG)) return;
        LuaFunction func = handlers[TouchEventMode.DRAG];
        if (func != null)
        {
            func.BeginPCall();
            func.Push(TouchEventMode.DRAG);
            func.Push(eventData);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// 设置监听接口
    /// 根据事件类型加入
    /// </summary>
    public void SetupListener(TouchEventFitter fitter, LuaFunction func)
    {
        // Another function replaces the last one, which is released first.
        if (luafunction != func) Clear();
        luafunction = func;

		// Every level registers the pointer events (CLICK's taps are presses and releases); only
		// ALL adds the drag events.
		if(fitter >= TouchEventFitter.CLICK)
		{
			// Dictionary.Add throws on a duplicate key, so a second call with the same function
			// fails unless Clear runs first.
			handlers.Add(TouchEventMode.POINTER_ENTER, luafunction);
			handlers.Add(TouchEventMode.POINTER_EXIT, luafunction);
			handlers.Add(TouchEventMode.POINTER_DOWN, luafunction);
			handlers.Add(TouchEventMode.POINTER_UP, luafunction);
		}
		if(fitter >= TouchEventFitter.ALL)
		{
	        handlers.Add(TouchEventMode.BEGIN_DRAG, luafunction);
	        handlers.Add(TouchEventMode.END_DRAG, luafunction);
	        handlers.Add(TouchEventMode.DRAG, luafunction);
	        handlers.Add(TouchEventMode.DROP, luafunction);
		}
    }

    /// <summary>
    /// Disposes the held function and empties the table, so no handler fires until SetupListener
    /// runs again. A second call finds null and only clears the already empty table.
    /// </summary>
    public void Clear()
    {
        if (luafunction != null)
        {
            luafunction.Dispose();
            luafunction = null;
        }
        handlers.Clear();
    }
}
