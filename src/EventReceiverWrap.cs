/*
 * Exposes EventReceiver to Lua through the ToLua binding layer. Register opens a class table for
 * EventReceiver with EventTrigger as its base, then adds an equality metamethod, a string
 * conversion and seventeen Lua-visible fields. Each field is backed by a getter and a setter
 * callback. Every callback is a static function that Lua invokes with the raw state pointer: it
 * reads the receiver from stack slot 1, reads or writes one LuaFunction property, and returns how
 * many values it left on the stack. Exceptions are caught inside each callback and converted into
 * Lua errors, so none crosses the native boundary.
 */
using System;
using LuaInterface;

public class EventReceiverWrap
{
	/// <summary>
	/// Registers members on the state L; the RegFunction and RegVar calls attach to the class table
	/// opened by BeginClass until EndClass closes it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing EventTrigger as the base lets Lua lookups that miss on this table fall through
		// to members registered for that type.
		L.BeginClass(typeof(EventReceiver), typeof(UnityEngine.EventSystems.EventTrigger));
		// Routes Lua's == between two receiver values to op_Equality, so comparison follows
		// UnityEngine.Object equality instead of identity of the Lua userdata.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with a getter and setter: reading
		// receiver.OnBeginDragEvent in Lua calls the getter, and assigning to it calls the setter.
		L.RegVar("OnBeginDragEvent", get_OnBeginDragEvent, set_OnBeginDragEvent);
		L.RegVar("OnCancelEvent", get_OnCancelEvent, set_OnCancelEvent);
		L.RegVar("OnDeselectEvent", get_OnDeselectEvent, set_OnDeselectEvent);
		L.RegVar("OnDragEvent", get_OnDragEvent, set_OnDragEvent);
		L.RegVar("OnDropEvent", get_OnDropEvent, set_OnDropEvent);
		L.RegVar("OnEndDragEvent", get_OnEndDragEvent, set_OnEndDragEvent);
		L.RegVar("OnInitializePotentialDragEvent", get_OnInitializePotentialDragEvent, set_OnInitializePotentialDragEvent);
		L.RegVar("OnMoveEvent", get_OnMoveEvent, set_OnMoveEvent);
		L.RegVar("OnPointerClickEvent", get_OnPointerClickEvent, set_OnPointerClickEvent);
		L.RegVar("OnPointerDownEvent", get_OnPointerDownEvent, set_OnPointerDownEvent);
		L.RegVar("OnPointerEnterEvent", get_OnPointerEnterEvent, set_OnPointerEnterEvent);
		L.RegVar("OnPointerExitEvent", get_OnPointerExitEvent, set_OnPointerExitEvent);
		L.RegVar("OnPointerUpEvent", get_OnPointerUpEvent, set_OnPointerUpEvent);
		L.RegVar("OnScrollEvent", get_OnScrollEvent, set_OnScrollEvent);
		L.RegVar("OnSelectEvent", get_OnSelectEvent, set_OnSelectEvent);
		L.RegVar("OnSubmitEvent", get_OnSubmitEvent, set_OnSubmitEvent);
		L.RegVar("OnUpdateSelectedEvent", get_OnUpdateSelectedEvent, set_OnUpdateSelectedEvent);
		// Closes the table opened by BeginClass; registrations must stay between the two calls.
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native callback, so it can be handed to the Lua runtime on
	/// ahead-of-time compiled platforms where managed delegates need this annotation.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			// Demands exactly two arguments; any other count throws, and the catch below turns
			// that into a Lua error.
			ToLua.CheckArgsCount(L, 2);
			// A value in either slot that is not a UnityEngine.Object makes the cast throw
			// InvalidCastException, which is also reported as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's == treats a destroyed object as equal to null, so a receiver
			// whose component has been destroyed compares equal to nil.
			bool o = arg0==arg1;
			LuaDLL.lua_pushboolean(L, o);
			// One boolean was pushed, so one result is reported to Lua.
			return 1;
		}
		catch(Exception e)
		{
			// Converts the exception into a Lua error, and its return value is handed straight
			// back to the runtime.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnBeginDragEvent(IntPtr L)
	{
		// Declared outside the try so the catch can tell whether the receiver itself was nil.
		object o = null;

		try
		{
			// Slot 1 is the receiver; Lua's receiver.Field syntax puts the indexed object there.
			o = ToLua.ToObject(L, 1);
			// A nil in slot 1 gives o == null, and casting null succeeds; the property read on the
			// next line then throws NullReferenceException, which the catch reports with the
			// nil-value message.
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnBeginDragEvent;
			// Pushes the stored function back onto the Lua stack so the script can call or compare
			// it.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// Chooses the message: when o is null, Lua sees an "attempt to index ... on a nil
			// value" error naming this field; otherwise it sees the exception's own text, for
			// example when slot 1 held an object of another type and the cast failed.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same read pattern as get_OnBeginDragEvent, returning the OnCancelEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnCancelEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnCancelEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnCancelEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnDeselectEvent handler, with the same nil-receiver reporting.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnDeselectEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnDeselectEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDeselectEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnDragEvent handler; a non-EventReceiver in slot 1 fails at the cast with the
	/// cast's message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnDragEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnDragEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnDropEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnDropEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnDropEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDropEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnEndDragEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnEndDragEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnEndDragEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnInitializePotentialDragEvent handler; the error text names the full field so
	/// Lua stack traces point at it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnInitializePotentialDragEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnInitializePotentialDragEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnInitializePotentialDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnMoveEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnMoveEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnMoveEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnMoveEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnPointerClickEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnPointerClickEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnPointerClickEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnPointerDownEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnPointerDownEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnPointerDownEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerDownEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnPointerEnterEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnPointerEnterEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnPointerEnterEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerEnterEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnPointerExitEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnPointerExitEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnPointerExitEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerExitEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnPointerUpEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnPointerUpEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnPointerUpEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerUpEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnScrollEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnScrollEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnScrollEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnScrollEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnSelectEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnSelectEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnSelectEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnSelectEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnSubmitEvent handler.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnSubmitEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnSubmitEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnSubmitEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the OnUpdateSelectedEvent handler, the last getter; each getter returns exactly one
	/// value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnUpdateSelectedEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction ret = obj.OnUpdateSelectedEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnUpdateSelectedEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for receiver.OnBeginDragEvent = fn in Lua: slot 1 holds the receiver, slot 2 holds
	/// the assigned value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnBeginDragEvent(IntPtr L)
	{
		object o = null;

		try
		{
			// The receiver is fetched before the argument check, so a bad value with a valid
			// receiver keeps o non-null and Lua sees the check's own message rather than the
			// nil-value one.
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			// CheckLuaFunction validates slot 2 and throws when it holds something it does not
			// accept; the catch turns that into a Lua error.
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			// The receiver keeps this LuaFunction reference after the call returns; replacing it
			// overwrites the earlier handler.
			obj.OnBeginDragEvent = arg0;
			// An assignment produces no Lua results, so zero is returned.
			return 0;
		}
		catch(Exception e)
		{
			// A nil receiver reaches here because the cast yields null and the assignment throws
			// NullReferenceException.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same write pattern, storing slot 2 into OnCancelEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnCancelEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnCancelEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnCancelEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnDeselectEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnDeselectEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnDeselectEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDeselectEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnDragEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnDragEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnDragEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnDropEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnDropEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnDropEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDropEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnEndDragEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnEndDragEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnEndDragEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnInitializePotentialDragEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnInitializePotentialDragEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnInitializePotentialDragEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnInitializePotentialDragEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnMoveEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnMoveEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnMoveEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnMoveEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnPointerClickEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnPointerClickEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerClickEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnPointerDownEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnPointerDownEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerDownEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerDownEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnPointerEnterEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnPointerEnterEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerEnterEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerEnterEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnPointerExitEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnPointerExitEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerExitEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerExitEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnPointerUpEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnPointerUpEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerUpEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerUpEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnScrollEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnScrollEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnScrollEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnScrollEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnSelectEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnSelectEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnSelectEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnSelectEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnSubmitEvent.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnSubmitEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnSubmitEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnSubmitEvent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores slot 2 into OnUpdateSelectedEvent; like every setter it returns zero on success and
	/// reports a nil receiver with the field's name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnUpdateSelectedEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventReceiver obj = (EventReceiver)o;
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.OnUpdateSelectedEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnUpdateSelectedEvent on a nil value" : e.Message);
		}
	}
}
