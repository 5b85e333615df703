/// <summary>
/// Exposes the ScrollViewPassEvent component to a Lua state so scripts can call its six pointer and
/// drag handlers, compare instances with ==, print them, and read or write six Lua-function
/// callback fields plus the isPass flag. Register must run on the state before any script touches
/// the type; it binds each Lua name to one of the static callbacks below. Every callback gets the
/// raw Lua state pointer and reads its arguments by stack position, with the component at index 1.
/// It then calls or assigns on the C# object and returns how many values it pushed back. Any
/// exception is caught and turned into a Lua error, so no managed exception leaves a callback.
/// </summary>
public class ScrollViewPassEventWrap 
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar
		// between them lands on this class's Lua table; MonoBehaviour is named as the base type.
		L.BeginClass(typeof(ScrollViewPassEvent), typeof(UnityEngine.MonoBehaviour), null);
		// The handler methods each check for exactly two arguments, the component then the event
		// data, so Lua calls them with colon syntax, e.g. comp:OnBeginDrag(eventData).
		L.RegFunction("OnBeginDrag", OnBeginDrag);
		L.RegFunction("OnDrag", OnDrag);
		L.RegFunction("OnEndDrag", OnEndDrag);
		L.RegFunction("OnPointerClick", OnPointerClick);
		L.RegFunction("OnPointerDown", OnPointerDown);
		L.RegFunction("OnPointerUp", OnPointerUp);
		// The __eq metamethod routes Lua's == on two wrapped objects to op_Equality below.
		L.RegFunction("__eq", op_Equality);
		// __tostring reuses the library's shared op_ToString rather than a type-specific one.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, so reading comp.OnBeginDragEvent in Lua runs
		// get_OnBeginDragEvent and assigning it runs set_OnBeginDragEvent.
		L.RegVar("OnBeginDragEvent", get_OnBeginDragEvent, set_OnBeginDragEvent);
		L.RegVar("OnDragEvent", get_OnDragEvent, set_OnDragEvent);
		L.RegVar("OnEndDragEvent", get_OnEndDragEvent, set_OnEndDragEvent);
		L.RegVar("OnPointerUpEvent", get_OnPointerUpEvent, set_OnPointerUpEvent);
		L.RegVar("OnPointerDownEvent", get_OnPointerDownEvent, set_OnPointerDownEvent);
		L.RegVar("OnPointerClickEvent", get_OnPointerClickEvent, set_OnPointerClickEvent);
		L.RegVar("isPass", get_isPass, set_isPass);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback that native code calls through the
	/// LuaCSFunction delegate, which ahead-of-time compiled Unity builds need for native code to
	/// reach a static managed method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnBeginDrag(System.IntPtr L)
	{
		try
		{
			// A call with one or three arguments raises an error here before anything is read;
			// CheckObject then rejects a first argument that is not a ScrollViewPassEvent and a
			// second that is not PointerEventData.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollViewPassEvent));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnBeginDrag(arg0);
			// Returning 0 tells Lua the call produced no results.
			return 0;
		}
		catch (System.Exception e)
		{
			// toluaL_exception turns the managed exception into a Lua error, and its return value
			// becomes this callback's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnDrag(System.IntPtr L)
	{
		try
		{
			// Same checks as OnBeginDrag: exactly the component and a PointerEventData, in that
			// order.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollViewPassEvent));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnEndDrag(System.IntPtr L)
	{
		try
		{
			// Same argument checks as the other handlers; only the forwarded method differs.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollViewPassEvent));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnEndDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerClick(System.IntPtr L)
	{
		try
		{
			// Same two-argument check; the event data is passed unchanged to the component's
			// OnPointerClick.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollViewPassEvent));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerClick(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerDown(System.IntPtr L)
	{
		try
		{
			// Same two-argument check, then forwards to OnPointerDown.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollViewPassEvent));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerDown(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerUp(System.IntPtr L)
	{
		try
		{
			// Same two-argument check, then forwards to OnPointerUp.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollViewPassEvent));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerUp(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so either side may be nil; a non-Unity object fails the
			// cast with an exception that the catch below reports.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed component compares
			// equal to nil, not only by reference.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One value, the boolean, was pushed, so the callback reports 1 result.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnBeginDragEvent(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell whether the receiver itself was nil.
		object o = null;

		try
		{
			// If index 1 is nil, o stays null and the field read below throws; the catch then
			// reports "attempt to index OnBeginDragEvent on a nil value". Any other failure, such
			// as a wrong type in the cast, reports the exception's own message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction ret = obj.OnBeginDragEvent;
			// The stored LuaFunction is pushed as the single result.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnDragEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same nil-receiver handling as get_OnBeginDragEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction ret = obj.OnDragEvent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnEndDragEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same nil-receiver handling; reads the OnEndDragEvent field.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction ret = obj.OnEndDragEvent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnPointerUpEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern for OnPointerUpEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction ret = obj.OnPointerUpEvent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerUpEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnPointerDownEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern for OnPointerDownEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction ret = obj.OnPointerDownEvent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerDownEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnPointerClickEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern for OnPointerClickEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction ret = obj.OnPointerClickEvent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isPass(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same nil-receiver handling; the flag is pushed as a Lua boolean, not through
			// ToLua.Push.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			bool ret = obj.isPass;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isPass on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnBeginDragEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The receiver is fetched before the value, so a nil receiver is still reported as a
			// nil index even when the value is also bad.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			// CheckLuaFunction raises a Lua error if index 2 is not a function, and the field is
			// then left unchanged.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			// The new reference replaces whatever was stored; returning 0 means the assignment
			// yields nothing to Lua.
			obj.OnBeginDragEvent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnDragEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same order as set_OnBeginDragEvent: receiver first, then a checked function at index
			// 2.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.OnDragEvent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnEndDragEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same receiver-then-function order; assigns OnEndDragEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.OnEndDragEvent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnPointerUpEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern; assigns OnPointerUpEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerUpEvent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerUpEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnPointerDownEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern; assigns OnPointerDownEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerDownEvent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerDownEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnPointerClickEvent(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern; assigns OnPointerClickEvent.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.OnPointerClickEvent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isPass(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollViewPassEvent obj = (ScrollViewPassEvent)o;
			// luaL_checkboolean requires index 2 to be a boolean, so assigning a number or nil to
			// isPass raises an error before the field changes.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isPass = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isPass on a nil value" : e.Message);
		}
	}
}
