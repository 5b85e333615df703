/*
 * Drag callbacks get a TouchEventMode code with the data; the click callback gets the data alone.
 * Clicks, presses and releases are raycast again and executed on each other hit, so elements
 * underneath react too.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Forwards drag and click input to script callbacks and, while isPass is set, passes clicks and
/// presses on to every other element under the pointer.
/// </summary>
public class UIPassEvent : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public LuaFunction OnBeginDragEvent, OnDragEvent, OnEndDragEvent, OnPointerClickEvent;

    public bool isPass = true;

    public void OnBeginDrag(PointerEventData eventData) { Call(OnBeginDragEvent, TouchEventMode.BEGIN_DRAG, eventData); }

    public void OnDrag(PointerEventData eventData) { Call(OnDragEvent, TouchEventMode.DRAG, eventData); }

    public void OnEndDrag(PointerEventData eventData) { Call(OnEndDragEvent, TouchEventMode.END_DRAG, eventData); }

    /// <summary>
    /// Script runs first; then objects beneath receive the click as a submit and then as a click.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnPointerClickEvent != null)
            OnPointerClickEvent.Call(eventData);
        PassEvent(eventData, ExecuteEvents.submitHandler);
        PassEvent(eventData, ExecuteEvents.pointerClickHandler);
    }

    /// <summary>
    /// Presses and releases go only to other objects, never to script.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) { PassEvent(eventData, ExecuteEvents.pointerDownHandler); }

    public void OnPointerUp(PointerEventData eventData) { PassEvent(eventData, ExecuteEvents.pointerUpHandler); }

    static void Call(LuaFunction func, int mode, PointerEventData eventData)
    {
        if (func != null)
            func.Call(mode, eventData);
    }

    void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function) where T : IEventSystemHandler
    {
        // With isPass false nothing is forwarded, though the click callback still runs.
        if (!isPass) return;
        var results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, results);
        // Skips the top hit, whose event already bubbled here, and this object; Execute runs
        // handlers on the hit object only, not its parents.
        foreach (RaycastResult r in results)
            if (r.gameObject != data.pointerCurrentRaycast.gameObject && r.gameObject != gameObject)
                ExecuteEvents.Execute(r.gameObject, data, function);
    }

    protected void OnDestroy()
    {
        // Each assigned script function is disposed, then all four fields are cleared.
        foreach (LuaFunction func in new[] { OnBeginDragEvent, OnDragEvent, OnEndDragEvent, OnPointerClickEvent })
            if (func != null) func.Dispose();
        OnBeginDragEvent = OnDragEvent = OnEndDragEvent = OnPointerClickEvent = null;
    }
}
