/*
 * Forwards Unity EventSystem callbacks to Lua. Each pointer, drag, selection and navigation
 * override calls its matching Lua handler field with the event data when that field is set. An
 * unset field makes the event do nothing. OnDestroy disposes and clears every field, so callbacks
 * that arrive after destruction fall through the null checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LuaInterface;

public partial class EventReceiver : EventTrigger {

	/// <summary>
	/// Unity runs this when the component or its object is destroyed. Each handler is disposed and
	/// then set to null, and that null makes the matching override below skip any later event
	/// instead of calling into a disposed function.
	/// </summary>
	protected void OnDestroy() {
		if (OnBeginDragEvent != null) {
			OnBeginDragEvent.Dispose();
			OnBeginDragEvent = null;
		}
		if (OnCancelEvent != null) {
			OnCancelEvent.Dispose();
			OnCancelEvent = null;
		}
		if (OnDeselectEvent != null) {
			OnDeselectEvent.Dispose();
			OnDeselectEvent = null;
		}
		if (OnDragEvent != null) {
			OnDragEvent.Dispose();
			OnDragEvent = null;
		}
		if (OnDropEvent != null) {
			OnDropEvent.Dispose();
			OnDropEvent = null;
		}
		if (OnEndDragEvent != null) {
			OnEndDragEvent.Dispose();
			OnEndDragEvent = null;
		}
		if (OnInitializePotentialDragEvent != null) {
			OnInitializePotentialDragEvent.Dispose();
			OnInitializePotentialDragEvent = null;
		}
		if (OnMoveEvent != null) {
			OnMoveEvent.Dispose();
			OnMoveEvent = null;
		}
		if (OnPointerClickEvent != null) {
			OnPointerClickEvent.Dispose();
			OnPointerClickEvent = null;
		}
		if (OnPointerDownEvent != null) {
			OnPointerDownEvent.Dispose();
			OnPointerDownEvent = null;
		}
		if (OnPointerEnterEvent != null) {
			OnPointerEnterEvent.Dispose();
			OnPointerEnterEvent = null;
		}
		if (OnPointerExitEvent != null) {
			OnPointerExitEvent.Dispose();
			OnPointerExitEvent = null;
		}
		if (OnPointerUpEvent != null) {
			OnPointerUpEvent.Dispose();
			OnPointerUpEvent = null;
		}
		if (OnScrollEvent != null) {
			OnScrollEvent.Dispose();
			OnScrollEvent = null;
		}
		if (OnSelectEvent != null) {
			OnSelectEvent.Dispose();
			OnSelectEvent = null;
		}
		if (OnSubmitEvent != null) {
			OnSubmitEvent.Dispose();
			OnSubmitEvent = null;
		}
		if (OnUpdateSelectedEvent != null) {
			OnUpdateSelectedEvent.Dispose();
			OnUpdateSelectedEvent = null;
		}
	}
	/// <summary>
	/// Excludes this override from the Lua bindings, so scripts reach the event only through the
	/// handler field.
	/// </summary>
	[NoToLuaAttribute]
	public override void OnBeginDrag(PointerEventData eventData) {
		// A null field means no Lua handler is attached, so the event is ignored.
		if (OnBeginDragEvent != null) {
			// BeginPCall starts the call and Push passes the event data as its single argument.
			// PCall runs the Lua function in protected mode and EndPCall closes the call. Every
			// override below uses the same four steps in this order.
			OnBeginDragEvent.BeginPCall();
			OnBeginDragEvent.Push(eventData);
			OnBeginDragEvent.PCall();
            OnBeginDragEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnCancel(BaseEventData eventData) {
		if (OnCancelEvent != null) {
			OnCancelEvent.BeginPCall();
			OnCancelEvent.Push(eventData);
			OnCancelEvent.PCall();
            OnCancelEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnDeselect(BaseEventData eventData) {
		if (OnDeselectEvent != null) {
			OnDeselectEvent.BeginPCall();
			OnDeselectEvent.Push(eventData);
			OnDeselectEvent.PCall();
            OnDeselectEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnDrag(PointerEventData eventData) {
		if (OnDragEvent != null) {
			OnDragEvent.BeginPCall();
			OnDragEvent.Push(eventData);
			OnDragEvent.PCall();
            OnDragEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnDrop(PointerEventData eventData) {
		if (OnDropEvent != null) {
			OnDropEvent.BeginPCall();
			OnDropEvent.Push(eventData);
			OnDropEvent.PCall();
            OnDropEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnEndDrag(PointerEventData eventData) {
		if (OnEndDragEvent != null) {
			OnEndDragEvent.BeginPCall();
			OnEndDragEvent.Push(eventData);
			OnEndDragEvent.PCall();
            OnEndDragEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnInitializePotentialDrag(PointerEventData eventData) {
		// The EventSystem calls this when a drag may start, before OnBeginDrag, and the Lua side
		// gets the same PointerEventData.
		if (OnInitializePotentialDragEvent != null) {
			OnInitializePotentialDragEvent.BeginPCall();
			OnInitializePotentialDragEvent.Push(eventData);
			OnInitializePotentialDragEvent.PCall();
            OnInitializePotentialDragEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnMove(AxisEventData eventData) {
		// AxisEventData carries a navigation direction from keyboard or gamepad input, not a
		// pointer position.
		if (OnMoveEvent != null) {
			OnMoveEvent.BeginPCall();
			OnMoveEvent.Push(eventData);
			OnMoveEvent.PCall();
            OnMoveEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnPointerClick(PointerEventData eventData) {
		// A click is reported after pointer up on the same object, so this handler runs after the
		// OnPointerUpEvent one for that press.
		if (OnPointerClickEvent != null) {
			OnPointerClickEvent.BeginPCall();
			OnPointerClickEvent.Push(eventData);
			OnPointerClickEvent.PCall();
            OnPointerClickEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnPointerDown(PointerEventData eventData) {
		if (OnPointerDownEvent != null) {
			OnPointerDownEvent.BeginPCall();
			OnPointerDownEvent.Push(eventData);
			OnPointerDownEvent.PCall();
            OnPointerDownEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnPointerEnter(PointerEventData eventData) {
		if (OnPointerEnterEvent != null) {
			OnPointerEnterEvent.BeginPCall();
			OnPointerEnterEvent.Push(eventData);
			OnPointerEnterEvent.PCall();
            OnPointerEnterEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnPointerExit(PointerEventData eventData) {
		if (OnPointerExitEvent != null) {
			OnPointerExitEvent.BeginPCall();
			OnPointerExitEvent.Push(eventData);
			OnPointerExitEvent.PCall();
            OnPointerExitEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnPointerUp(PointerEventData eventData) {
		if (OnPointerUpEvent != null) {
			OnPointerUpEvent.BeginPCall();
			OnPointerUpEvent.Push(eventData);
			OnPointerUpEvent.PCall();
            OnPointerUpEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnScroll(PointerEventData eventData) {
		// Scroll input reaches Lua as PointerEventData, whose scrollDelta holds the wheel
		// movement.
		if (OnScrollEvent != null) {
			OnScrollEvent.BeginPCall();
			OnScrollEvent.Push(eventData);
			OnScrollEvent.PCall();
            OnScrollEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnSelect(BaseEventData eventData) {
		// Select, deselect, submit, cancel and update-selected receive BaseEventData, which
		// carries no pointer position.
		if (OnSelectEvent != null) {
			OnSelectEvent.BeginPCall();
			OnSelectEvent.Push(eventData);
			OnSelectEvent.PCall();
            OnSelectEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnSubmit(BaseEventData eventData) {
		if (OnSubmitEvent != null) {
			OnSubmitEvent.BeginPCall();
			OnSubmitEvent.Push(eventData);
			OnSubmitEvent.PCall();
            OnSubmitEvent.EndPCall();
		}
	}
	[NoToLuaAttribute]
	public override void OnUpdateSelected(BaseEventData eventData) {
		// This fires every frame while the object stays selected, so the Lua handler runs at frame
		// rate.
		if (OnUpdateSelectedEvent != null) {
			OnUpdateSelectedEvent.BeginPCall();
			OnUpdateSelectedEvent.Push(eventData);
			OnUpdateSelectedEvent.PCall();
            OnUpdateSelectedEvent.EndPCall();
		}
	}
}
