/*
 * Relays drags through to the UI beneath and reports pointer down, up and click events to Lua.
 * Drag phases call no script. On each drag phase, PassEvent re-raycasts and hands the event to the
 * first other element found. The three pointer handlers each invoke their optional callback with
 * the event data and stop there. OnDestroy disposes all six callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Overlay that, while isPass is set, passes drag events to the first element beneath it and
/// reports presses and clicks to script.
/// </summary>
public class ScrollViewPassEvent : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler,IPointerUpHandler, IPointerDownHandler ,IPointerClickHandler
{

    /// <summary>
    /// Assigned from outside and owned by this component, which disposes any that are set when it
    /// is destroyed.
    /// </summary>
    public LuaFunction OnBeginDragEvent, OnDragEvent, OnEndDragEvent, OnPointerUpEvent, OnPointerDownEvent, OnPointerClickEvent;


    /// <summary>
    /// Only PassEvent reads this. Clearing it stops drag forwarding but leaves the script callbacks
    /// for pointer events running.
    /// </summary>
    public bool isPass = true;

    public void OnBeginDrag(PointerEventData eventData)
    {
        PassEvent<IBeginDragHandler>(eventData, ExecuteEvents.beginDragHandler);
    }

    public void OnDrag(PointerEventData eventData)
    {
        PassEvent<IDragHandler>(eventData, ExecuteEvents.dragHandler);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        PassEvent<IEndDragHandler>(eventData, ExecuteEvents.endDragHandler);
    }

    /// <summary>
    /// Clicks are reported to script only and are not passed to elements beneath.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnPointerClickEvent != null)
        {
            OnPointerClickEvent.BeginPCall();
            OnPointerClickEvent.Push(eventData);
            OnPointerClickEvent.PCall();
            OnPointerClickEvent.EndPCall();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnPointerDownEvent != null)
        {
            OnPointerDownEvent.BeginPCall();
            OnPointerDownEvent.Push(eventData);
            OnPointerDownEvent.PCall();
            OnPointerDownEvent.EndPCall();
        }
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
    }

    /// <summary>
    /// This overlay receives the drag itself, so the elements beneath would not see it otherwise. A
    /// fresh RaycastAll finds them at the drag position in the event system's sorted order.
    /// ExecuteHierarchy then walks up from the hit to the first parent that implements the handler,
    /// so a drag that starts on a child can still reach an enclosing ScrollRect.
    /// </summary>
    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function) where T : IEventSystemHandler
    {
        if (!isPass) return;
        var results = new List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(data, results);

        // Hits equal to the object the event system already chose for this pointer are passed over
        // as well.
        GameObject current = data.pointerCurrentRaycast.gameObject;
        for (int i = 0; i < results.Count; i++)
        {
            if (current != results[i].gameObject)
            {
                // Skips this overlay itself and stops after the first other hit, so only the
                // topmost element beneath, or the nearest of its parents that handles the event,
                // gets the drag.
                if (gameObject != results[i].gameObject)
                {
                    ExecuteEvents.ExecuteHierarchy(results[i].gameObject, data, function);
                    break;
                }
            }
        }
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

        if (OnPointerDownEvent != null)
        {
            OnPointerDownEvent.Dispose();
            OnPointerDownEvent = null;
        }

        if (OnPointerUpEvent != null)
        {
            OnPointerUpEvent.Dispose();
            OnPointerUpEvent = null;
        }
    }
}
