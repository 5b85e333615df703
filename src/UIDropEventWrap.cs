/// <summary>
/// Exposes the UIDropEvent component to Lua through ToLua. Register declares the Lua class with
/// MonoBehaviour as its base and binds each C# wrapper below to a Lua name, and each wrapper then
/// runs when Lua calls that name. A wrapper reads its arguments off the Lua stack by position, with
/// the component itself at index 1, forwards them to the matching UIDropEvent member, and pushes
/// any result back. The int each wrapper returns is the count of values it left on the stack for
/// Lua. Any exception thrown while reading arguments or running the member is caught and handed to
/// toluaL_exception, so no managed exception crosses into the Lua runtime.
/// </summary>
public class UIDropEventWrap
{
	/// <summary>
	/// The RegFunction and RegVar calls attach to UIDropEvent only because they sit between
	/// BeginClass and EndClass, so any new binding must be added inside that span.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Naming MonoBehaviour as the base links this class to the base type's Lua class, so
		// members inherited from it are looked up there rather than bound again here.
		L.BeginClass(typeof(UIDropEvent), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("RegisterHandler", new LuaInterface.LuaCSFunction(UIDropEventWrap.RegisterHandler));
		L.RegFunction("OnPointerEnter", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnPointerExit));
		L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnEndDrag));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnPointerClick));
		L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnPointerUp));
		L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnPointerDown));
		L.RegFunction("OnDrop", new LuaInterface.LuaCSFunction(UIDropEventWrap.OnDrop));
		L.RegFunction("IsRaycastLocationValid", new LuaInterface.LuaCSFunction(UIDropEventWrap.IsRaycastLocationValid));
		// __eq is the Lua metamethod behind ==, so comparing two UIDropEvent values in Lua goes
		// through op_Equality below instead of Lua's default identity test on the userdata.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(UIDropEventWrap.op_Equality));
		// tostring() on a component uses the shared ToLua helper rather than a wrapper in this
		// class.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter and a setter under one Lua field name: reading
		// obj.isRaycastLocationValid calls the get_ wrapper and assigning to it calls the set_
		// wrapper.
		L.RegVar("isRaycastLocationValid", new LuaInterface.LuaCSFunction(UIDropEventWrap.get_isRaycastLocationValid), new LuaInterface.LuaCSFunction(UIDropEventWrap.set_isRaycastLocationValid));
		// Same field pattern for the Lua callback stored on the component: a Lua read returns the
		// stored LuaFunction and a Lua write replaces it.
		L.RegVar("OnEventHandler", new LuaInterface.LuaCSFunction(UIDropEventWrap.get_OnEventHandler), new LuaInterface.LuaCSFunction(UIDropEventWrap.set_OnEventHandler));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback so it can be handed to the Lua runtime
	/// as a C function pointer, which AOT platforms such as iOS require.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RegisterHandler(System.IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount demands exactly two values, the component and the function, which
			// obj:RegisterHandler(f) supplies because the colon passes obj first; any other count
			// throws and becomes a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject rejects a value at index 1 that is not a UIDropEvent.
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			// The value at index 2 must pass CheckLuaFunction before it reaches the component.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			uIDropEvent.RegisterHandler(func);
			// Zero means nothing was pushed, so the call returns no values in Lua.
			result = 0;
		}
		catch (System.Exception e)
		{
			// The null third argument means the exception's own message is used, unlike the
			// property accessors below, which substitute a nil-receiver message.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Every pointer and drag wrapper from here through OnDrop has the same shape: two arguments,
	/// the component and a PointerEventData, both type-checked, forwarded to the same-named method,
	/// with no values returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerEnter(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			// The event data must be a PointerEventData object that ToLua already wraps;
			// CheckObject rejects a value of any other type.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnPointerEnter(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerExit(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnPointerExit(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// OnBeginDrag, OnDrag and OnEndDrag are separate bindings, and each forwards exactly one call
	/// with the data it is given.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnBeginDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnBeginDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEndDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnEndDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnPointerClick(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerUp(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnPointerUp(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerDown(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnPointerDown(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// OnDrop is the last forwarding wrapper and keeps the same two-argument checks as
	/// OnPointerEnter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrop(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIDropEvent.OnDrop(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike the event wrappers, this one has a result: it passes the component's hit-test answer
	/// for a screen point and camera back to Lua as a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IsRaycastLocationValid(System.IntPtr L)
	{
		int result;
		try
		{
			// Three values are required: the component, the screen point and the camera.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIDropEvent uIDropEvent = (UIDropEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIDropEvent));
			// Unlike the other arguments, the point is read with ToVector2 rather than a Check
			// call.
			UnityEngine.Vector2 sp = LuaInterface.ToLua.ToVector2(L, 2);
			// CheckUnityObject verifies that the value at index 3 is a Camera.
			UnityEngine.Camera eventCamera = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Camera));
			bool b = uIDropEvent.IsRaycastLocationValid(sp, eventCamera);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so Lua receives one return value.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs __eq. Both operands are fetched with ToObject and cast without a type check, so an
	/// operand that is not a UnityEngine.Object makes the cast throw, and the catch turns that into
	/// a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded ==, not reference equality, so a destroyed
			// component compares equal to null.
			bool b = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Property getters take no count check; they only read the component at index 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isRaycastLocationValid(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver apart from other
		// failures.
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If index 1 was nil, o is null and the member access on the next line throws; if it
			// held another type, this cast throws instead.
			UIDropEvent uIDropEvent = (UIDropEvent)o;
			bool isRaycastLocationValid = uIDropEvent.isRaycastLocationValid;
			LuaInterface.LuaDLL.lua_pushboolean(L, isRaycastLocationValid);
			result = 1;
		}
		catch (System.Exception e)
		{
			// For example, reading x.isRaycastLocationValid where x is nil reports "attempt to
			// index isRaycastLocationValid on a nil value"; any other failure passes e.Message
			// through.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index isRaycastLocationValid on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Returns the component's stored Lua callback, with the same nil-receiver handling as the
	/// getter above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnEventHandler(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIDropEvent uIDropEvent = (UIDropEvent)o;
			LuaInterface.LuaFunction onEventHandler = uIDropEvent.OnEventHandler;
			// Push places the stored LuaFunction on the stack as the single return value.
			LuaInterface.ToLua.Push(L, onEventHandler);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index OnEventHandler on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Setters read the receiver at index 1 and the assigned value at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isRaycastLocationValid(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIDropEvent uIDropEvent = (UIDropEvent)o;
			// luaL_checkboolean rejects a value at index 2 that isn't a Lua boolean, so a number
			// cannot be assigned to this field.
			bool isRaycastLocationValid = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			uIDropEvent.isRaycastLocationValid = isRaycastLocationValid;
			// An assignment returns nothing to Lua.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index isRaycastLocationValid on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Replaces the component's stored Lua callback with the value assigned in Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnEventHandler(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIDropEvent uIDropEvent = (UIDropEvent)o;
			// The assigned value must pass CheckLuaFunction before the component's field is
			// overwritten.
			LuaInterface.LuaFunction onEventHandler = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			uIDropEvent.OnEventHandler = onEventHandler;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index OnEventHandler on a nil value" : e.Message);
		}
		return result;
	}
}
