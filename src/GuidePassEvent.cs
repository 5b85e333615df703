/*
 * Sits over other UI, hands drag, click and pointer-up events to optional Lua callbacks, and
 * forwards presses, releases and clicks to whatever else a fresh raycast finds under the pointer.
 * Each Lua call uses the same BeginPCall, Push, PCall, EndPCall sequence, and the drag callbacks
 * get a TouchEventMode value before the event data. IsRaycastLocationValid lets the component drop
 * out of raycasts through the isRaycastLocationValid flag, which a click sets back to true.
 * OnDestroy disposes every callback it still holds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LuaInterface;

public class GuidePassEvent : MonoBehaviour, ICanvasRaycastFilter, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{

    /// <summary>
    /// Assigned from outside. Any callback left null is skipped, and each one still set is disposed
    /// in OnDestroy, so this component owns them.
    /// </summary>
    public LuaFunction OnBeginDragEvent, OnDragEvent, OnEndDragEvent, OnPointerClickEvent, OnPointerUpEvent, OnCanvasRaycastFilterEvent;

    public bool isPass = true;
    public bool isRaycastLocationValid = true;


    public void OnBeginDrag(PointerEventData eventData)
    {
        if (OnBeginDragEvent != null)
        {
            OnBeginDragEvent.BeginPCall();
            OnBeginDragEvent.Push(TouchEventMode.BEGIN_DRAG);
            OnBeginDragEvent.Push(eventData);
            OnBeginDragEvent.PCall();
            OnBeginDragEvent.EndPCall();
        }

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (OnDragEvent != null)
        {
            OnDragEvent.BeginPCall();
            OnDragEvent.Push(TouchEventMode.DRAG);
            OnDragEvent.Push(eventData);
            OnDragEvent.PCall();
            OnDragEvent.EndPCall();
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (OnEndDragEvent != null)
        {
            OnEndDragEvent.BeginPCall();
            OnEndDragEvent.Push(TouchEventMode.END_DRAG);
            OnEndDragEvent.Push(eventData);
            OnEndDragEvent.PCall();
            OnEndDragEvent.EndPCall();
        }
        isPass = false;
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnPointerClickEvent != null)
        {
            OnPointerClickEvent.BeginPCall();
            OnPointerClickEvent.Push(eventData);
            OnPointerClickEvent.PCall();
            OnPointerClickEvent.EndPCall();
        }

        //按钮消息
        PassEvent<ISubmitHandler>(eventData, ExecuteEvents.submitHandler);
        PassEvent<IPointerClickHandler>(eventData, ExecuteEvents.pointerClickHandler);
        // A click turns raycasting back on for this overlay and undoes any earlier switch-off
        // through isRaycastLocationValid.
        isRaycastLocationValid = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Presses go only to the elements beneath, and no script callback is invoked for them.
        PassEvent<IPointerDownHandler>(eventData, ExecuteEvents.pointerDownHandler);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnPointerUpEvent != null)
        {
            OnPointerUpEvent.BeginPCall();
            OnPointerUpEvent.Push(eventData);
            OnPointerUpEvent.PCall();
            OnPointerUpEvent.EndPCall();
        }

        PassEvent<IPointerUpHandler>(eventData, ExecuteEvents.pointerUpHandler);
    }

    /// <summary>
    /// Raycasts again at the event position and runs the handler on every hit except the object
    /// recorded as the pointer's current raycast target. ExecuteEvents.Execute acts only on each
    /// hit object itself and not on its parents, so a hit on a child that lacks the handler is not
    /// forwarded upward.
    /// </summary>
    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function) where T : IEventSystemHandler
    {
        var results = new List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(data, results);
        GameObject current = data.pointerCurrentRaycast.gameObject;
        for (int i = 0; i < results.Count; i++)
        {
            if (current != results[i].gameObject)
            {
                //按钮消息
                ExecuteEvents.Execute(results[i].gameObject, data, function);
            }
        }
    }

    /// <summary>
    /// The Canvas calls this while raycasting to decide whether the overlay counts as hit. The
    /// script callback receives the screen point and camera, but its results are not read, and the
    /// answer comes from the isRaycastLocationValid flag alone.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera )
    {
        if (OnCanvasRaycastFilterEvent != null)
        {
            OnCanvasRaycastFilterEvent.BeginPCall();
            OnCanvasRaycastFilterEvent.Push(sp);
            OnCanvasRaycastFilterEvent.Push(eventCamera);
            OnCanvasRaycastFilterEvent.PCall();
            OnCanvasRaycastFilterEvent.EndPCall();
        }

        if (isRaycastLocationValid == false)
        {
            return false;
        }
        return true;
    }


    protected void OnDestroy()
    {
        if (OnBeginDragEvent != null)
        {
            OnBeginDragEvent.Dispose();
            OnBeginDragEvent = null;
        }

        if (OnDragEvent != null)
        {
            OnDragEvent.Dispose();
            OnDragEvent = null;
        }

        if (OnEndDragEvent != null)
        {
            OnEndDragEvent.Dispose();
            OnEndDragEvent = null;
        }

        if (OnPointerClickEvent != null)
        {
            OnPointerClickEvent.Dispose();
            OnPointerClickEvent = null;
        }

        if (OnPointerUpEvent != null)
        {
            OnPointerUpEvent.Dispose();
            OnPointerUpEvent = null;
        }

        if (OnCanvasRaycastFilterEvent != null)
        {
            OnCanvasRaycastFilterEvent.Dispose();
            OnCanvasRaycastFilterEvent = null;
        }
    }
}
