/*
 * Exposes a UIPassEvent component to Lua through the tolua binding. Register builds a Lua class
 * table whose functions forward pointer and drag calls to the component, and whose properties read
 * and write its LuaFunction callback fields and its isPass flag. Every callback reads its
 * arguments from the Lua stack, with the component as self at index 1, calls the C# member, and
 * returns how many values it pushed back. Any C# exception is caught and passed to
 * toluaL_exception, so it reaches Lua as an error instead of crossing the native boundary.
 */
using System;
using LuaInterface;

public class UIPassEventWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the entries, so each RegFunction and RegVar call must stay
	/// between them to land on the UIPassEvent table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base lets Lua resolve members not listed here through the
		// base class's table, as long as that class is registered too.
		L.BeginClass(typeof(UIPassEvent), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnBeginDrag", new LuaCSFunction(UIPassEventWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaCSFunction(UIPassEventWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(UIPassEventWrap.OnEndDrag));
		L.RegFunction("OnPointerClick", new LuaCSFunction(UIPassEventWrap.OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaCSFunction(UIPassEventWrap.OnPointerDown));
		L.RegFunction("OnPointerUp", new LuaCSFunction(UIPassEventWrap.OnPointerUp));
		// __eq sends the Lua == operator on two of these components through op_Equality below, and
		// __tostring uses the shared ToLua formatter.
		L.RegFunction("__eq", new LuaCSFunction(UIPassEventWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter with a setter, so reading comp.OnBeginDragEvent calls
		// get_OnBeginDragEvent and assigning it calls set_OnBeginDragEvent. The four callback
		// fields and isPass are the properties exposed this way.
		L.RegVar("OnBeginDragEvent", new LuaCSFunction(UIPassEventWrap.get_OnBeginDragEvent), new LuaCSFunction(UIPassEventWrap.set_OnBeginDragEvent));
		L.RegVar("OnDragEvent", new LuaCSFunction(UIPassEventWrap.get_OnDragEvent), new LuaCSFunction(UIPassEventWrap.set_OnDragEvent));
		L.RegVar("OnEndDragEvent", new LuaCSFunction(UIPassEventWrap.get_OnEndDragEvent), new LuaCSFunction(UIPassEventWrap.set_OnEndDragEvent));
		L.RegVar("OnPointerClickEvent", new LuaCSFunction(UIPassEventWrap.get_OnPointerClickEvent), new LuaCSFunction(UIPassEventWrap.set_OnPointerClickEvent));
		L.RegVar("isPass", new LuaCSFunction(UIPassEventWrap.get_isPass), new LuaCSFunction(UIPassEventWrap.set_isPass));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets ahead-of-time platforms such as IL2CPP hand this static method to
	/// native Lua as a function pointer, which is why every callback here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			// Method-call syntax comp:OnBeginDrag(data) passes the component first, so exactly two
			// stack values are expected. One or three values raise an error before anything is
			// read.
			ToLua.CheckArgsCount(L, 2);
			UIPassEvent uIPassEvent = (UIPassEvent)ToLua.CheckObject(L, 1, typeof(UIPassEvent));
			// CheckObject verifies each argument against the named type, so the wrong userdata
			// fails here rather than inside the component.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIPassEvent.OnBeginDrag(eventData);
			// Zero tells Lua the call returns nothing.
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught exception into a Lua error, so the failure is
			// reported to the Lua caller.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same two-argument shape as OnBeginDrag; only the forwarded member differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIPassEvent uIPassEvent = (UIPassEvent)ToLua.CheckObject(L, 1, typeof(UIPassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIPassEvent.OnDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIPassEvent uIPassEvent = (UIPassEvent)ToLua.CheckObject(L, 1, typeof(UIPassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// Any exception thrown inside the component's OnEndDrag is caught by the handler
			// below, as with the other forwards.
			uIPassEvent.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIPassEvent uIPassEvent = (UIPassEvent)ToLua.CheckObject(L, 1, typeof(UIPassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// The checked event data from index 2 is passed on unchanged.
			uIPassEvent.OnPointerClick(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIPassEvent uIPassEvent = (UIPassEvent)ToLua.CheckObject(L, 1, typeof(UIPassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// Forwards to OnPointerDown, which is exposed only as a method and has no matching
			// callback property.
			uIPassEvent.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIPassEvent uIPassEvent = (UIPassEvent)ToLua.CheckObject(L, 1, typeof(UIPassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// Like OnPointerDown, OnPointerUp has no callback property among the registered
			// variables.
			uIPassEvent.OnPointerUp(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs the Lua == operator. Both arguments are read with ToObject and not type-checked, so a
	/// value that is not a UnityEngine.Object makes the cast throw, and that error is raised
	/// through the catch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded == rather than plain reference comparison of
			// the userdata.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			// The boolean is the single value left for Lua.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Property getter that pushes the stored LuaFunction back as its single result, with the
	/// component at index 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnBeginDragEvent(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a missing receiver from other
		// failures.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If obj is null, the cast still succeeds and the field read throws
			// NullReferenceException. An object of another type throws InvalidCastException here
			// instead.
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			LuaFunction o = uIPassEvent.OnBeginDragEvent;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is null the error says a nil value was indexed; otherwise the exception's
			// own Message is passed on.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnDragEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			LuaFunction o = uIPassEvent.OnDragEvent;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnEndDragEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			LuaFunction o = uIPassEvent.OnEndDragEvent;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnPointerClickEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			LuaFunction o = uIPassEvent.OnPointerClickEvent;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the bool field as a Lua boolean, so Lua sees true or false rather than a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isPass(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			bool b = uIPassEvent.isPass;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPass on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Property setter: the component is at index 1 and the new value is at index 2, matching Lua's
	/// assignment comp.OnBeginDragEvent = f.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnBeginDragEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			// If this check throws, the field keeps its previous callback because the assignment
			// below has not yet run.
			LuaFunction onBeginDragEvent = ToLua.CheckLuaFunction(L, 2);
			uIPassEvent.OnBeginDragEvent = onBeginDragEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnDragEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			// Same order as the other setters: check the new value first, then store it.
			LuaFunction onDragEvent = ToLua.CheckLuaFunction(L, 2);
			uIPassEvent.OnDragEvent = onDragEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnEndDragEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			LuaFunction onEndDragEvent = ToLua.CheckLuaFunction(L, 2);
			uIPassEvent.OnEndDragEvent = onEndDragEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnPointerClickEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			// The stored reference replaces any earlier callback; only one function is held per
			// field.
			LuaFunction onPointerClickEvent = ToLua.CheckLuaFunction(L, 2);
			uIPassEvent.OnPointerClickEvent = onPointerClickEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isPass(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIPassEvent uIPassEvent = (UIPassEvent)obj;
			// luaL_checkboolean requires a Lua boolean at index 2, and the flag changes only after
			// that check succeeds.
			bool isPass = LuaDLL.luaL_checkboolean(L, 2);
			uIPassEvent.isPass = isPass;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPass on a nil value" : e.Message);
		}
		return result;
	}
}
