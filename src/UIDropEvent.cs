/*
 * Nine pointer callbacks feed one stored script function as (code, event data); nothing is called
 * until RegisterHandler sets it, and OnDestroy releases it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LuaInterface;

/// <summary>
/// Drag-and-drop item: sends every pointer event to one script handler with its TouchEventMode
/// code. Clearing isRaycastLocationValid (e.g. while it is dragged) lets raycasts pass through it,
/// so the target beneath receives the drop.
/// </summary>
public class UIDropEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
    IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, ICanvasRaycastFilter
{
    /// <summary>
    /// Public, so it can also be set directly without RegisterHandler.
    /// </summary>
    public LuaFunction OnEventHandler;

    public bool isRaycastLocationValid = true;

    /// <summary>
    /// Passing null silences every event, as Call skips a null handler.
    /// </summary>
    public void RegisterHandler(LuaFunction func)
    {
        OnEventHandler = func;
    }

    public void OnPointerEnter(PointerEventData eventData) { Call(TouchEventMode.POINTER_ENTER, eventData); }
    public void OnPointerExit(PointerEventData eventData) { Call(TouchEventMode.POINTER_EXIT, eventData); }
    public void OnBeginDrag(PointerEventData eventData) { Call(TouchEventMode.BEGIN_DRAG, eventData); }
    public void OnDrag(PointerEventData eventData) { Call(TouchEventMode.DRAG, eventData); }
    public void OnEndDrag(PointerEventData eventData) { Call(TouchEventMode.END_DRAG, eventData); }
    public void OnPointerClick(PointerEventData eventData) { Call(TouchEventMode.POINTER_CLICK, eventData); }
    public void OnPointerUp(PointerEventData eventData) { Call(TouchEventMode.POINTER_UP, eventData); }
    public void OnPointerDown(PointerEventData eventData) { Call(TouchEventMode.POINTER_DOWN, eventData); }
    public void OnDrop(PointerEventData eventData) { Call(TouchEventMode.DROP, eventData); }

    /// <summary>
    /// Position and camera are ignored, so the flag covers the whole graphic: while false, raycasts
    /// skip this object and hits land on whatever lies beneath.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return isRaycastLocationValid;
    }

    void Call(int mode, PointerEventData eventData)
    {
        if (OnEventHandler != null)
            OnEventHandler.Call(mode, eventData);
    }

    /// <summary>
    /// Disposes the script function reference and nulls the field, so Call does nothing afterwards.
    /// </summary>
    protected void OnDestroy()
    {
        if (OnEventHandler != null)
        {
            OnEventHandler.Dispose();
            OnEventHandler = null;
        }
    }
}
