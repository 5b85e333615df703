using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using LuaInterface;

/// <summary>
/// One trigger serves the objects registered under it: an event that reaches it goes, with its
/// TouchEventMode code, to the function of the nearest registered object at or above the one it
/// concerns (the entered one for enter and exit, the pressed one for the rest), if that object's
/// fitter takes it. CLICK takes clicks only, WITHOUT_DRAG adds
/// enter, exit, down and up (a release after leaving is CANCEL), ALL adds the drags.
/// </summary>
public class UIEventsTrigger : EventTrigger
{
    private bool isExit = false;
    private Dictionary<GameObject, KeyValuePair<TouchEventFitter, LuaFunction>> entries = new Dictionary<GameObject, KeyValuePair<TouchEventFitter, LuaFunction>>();

    public override void OnPointerClick(PointerEventData eventData) { Send(TouchEventFitter.CLICK, TouchEventMode.POINTER_CLICK, eventData); }
    public override void OnPointerDown(PointerEventData eventData) { Send(TouchEventFitter.WITHOUT_DRAG, TouchEventMode.POINTER_DOWN, eventData); }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        isExit = false;
        Send(TouchEventFitter.WITHOUT_DRAG, TouchEventMode.POINTER_ENTER, eventData, true);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        isExit = true;
        Send(TouchEventFitter.WITHOUT_DRAG, TouchEventMode.POINTER_EXIT, eventData, true);
    }

    public override void OnPointerUp(PointerEventData eventData) { Send(TouchEventFitter.WITHOUT_DRAG, isExit ? TouchEventMode.CANCEL : TouchEventMode.POINTER_UP, eventData); }
    public override void OnEndDrag(PointerEventData eventData) { Send(TouchEventFitter.ALL, TouchEventMode.END_DRAG, eventData); }
    public override void OnBeginDrag(PointerEventData eventData) { Send(TouchEventFitter.ALL, TouchEventMode.BEGIN_DRAG, eventData); }
    public override void OnDrag(PointerEventData eventData) { Send(TouchEventFitter.ALL, TouchEventMode.DRAG, eventData); }

    void Send(TouchEventFitter least, int mode, PointerEventData eventData, bool entered = false)
    {
        GameObject hit = entered ? eventData.pointerEnter : eventData.pointerPressRaycast.gameObject;
        for (Transform t = hit != null ? hit.transform : null; t != null; t = t.parent)
        {
            KeyValuePair<TouchEventFitter, LuaFunction> entry;
            if (!entries.TryGetValue(t.gameObject, out entry)) continue;
            if (entry.Key >= least)
                entry.Value.Call(mode, eventData);
            return;
        }
    }

    /// <summary>
    /// Registering an object again replaces its fitter and function.
    /// </summary>
    public void Register(GameObject obj, TouchEventFitter fitter, LuaFunction func)
    {
        Remove(obj);
        entries[obj] = new KeyValuePair<TouchEventFitter, LuaFunction>(fitter, func);
    }

    public void Remove(GameObject obj)
    {
        KeyValuePair<TouchEventFitter, LuaFunction> entry;
        if (!entries.TryGetValue(obj, out entry)) return;
        entry.Value.Dispose();
        entries.Remove(obj);
    }

    /// <summary>
    /// Registers gobj; false, and nothing registered, unless gobj is this object or lies beneath it,
    /// since events on any other object never reach this trigger.
    /// </summary>
    public bool bindButtonClick(GameObject gobj, TouchEventFitter fitter, LuaFunction func)
    {
        for (Transform t = gobj != null ? gobj.transform : null; t != null; t = t.parent)
        {
            if (t != transform) continue;
            Register(gobj, fitter, func);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Binds gobj on its own trigger, adding one to it when it has none.
    /// </summary>
    public static bool AddButtonClick(GameObject gobj, TouchEventFitter fitter, LuaFunction func)
    {
        if (gobj == null) return false;
        UIEventsTrigger trigger = gobj.GetComponent<UIEventsTrigger>();
        if (trigger == null)
            trigger = gobj.AddComponent<UIEventsTrigger>();
        return trigger.bindButtonClick(gobj, fitter, func);
    }

    protected void OnDestroy()
    {
        foreach (KeyValuePair<TouchEventFitter, LuaFunction> entry in entries.Values)
            entry.Value.Dispose();
        entries.Clear();
    }
}
