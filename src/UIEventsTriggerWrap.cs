/// <summary>
/// Exposes the UIEventsTrigger component, derived from EventTrigger, to Lua through ToLua. Register
/// opens the Lua class, binds each wrapper below to a Lua name and closes it. Each wrapper then
/// checks the Lua stack for an exact argument count and types, calls the matching UIEventsTrigger
/// member, and pushes a boolean when that member returns one. Instance bindings take the component
/// at index 1, while AddButtonClick is static and starts with the GameObject at index 1. Exceptions
/// from the checks or from the member are passed to toluaL_exception and reach Lua as errors.
/// </summary>
public class UIEventsTriggerWrap
{
	/// <summary>
	/// All bindings for this class have to sit between BeginClass and EndClass, which open and
	/// close its Lua class table.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// EventTrigger is named as the base, so inherited members are looked up in its Lua class
		// instead of being bound here.
		L.BeginClass(typeof(UIEventsTrigger), typeof(UnityEngine.EventSystems.EventTrigger), null);
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnPointerDown));
		L.RegFunction("OnPointerEnter", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnPointerExit));
		L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnPointerUp));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnEndDrag));
		L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.OnDrag));
		// In Lua the name is Register, while the C# wrapper is named _Register, distinct from this
		// class's own Register(LuaState).
		L.RegFunction("Register", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap._Register));
		L.RegFunction("Remove", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.Remove));
		// bindButtonClick and AddButtonClick both hand a boolean back to Lua; AddButtonClick wraps
		// a static member, so Lua calls it on the class with no component argument.
		L.RegFunction("bindButtonClick", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.bindButtonClick));
		L.RegFunction("AddButtonClick", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.AddButtonClick));
		// Lua == on two UIEventsTrigger values runs op_Equality below.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(UIEventsTriggerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// Each pointer and drag wrapper from here through OnDrag takes exactly two values, the
	/// component and a PointerEventData, forwards them to the same-named method and returns nothing
	/// to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			// CheckObject rejects event data that is not a PointerEventData.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnPointerClick(eventData);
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
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnPointerDown(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerEnter(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnPointerEnter(eventData);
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
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnPointerExit(eventData);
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
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnPointerUp(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The three drag wrappers follow the same two-argument pattern; each forwards exactly one
	/// call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEndDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnEndDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnBeginDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnBeginDrag(eventData);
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
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIEventsTrigger.OnDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Binds the component's Register to a GameObject, a TouchEventFitter value and a Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _Register(System.IntPtr L)
	{
		int result;
		try
		{
			// Four values are required: the component, the GameObject, the fitter and the
			// function.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			// CheckUnityObject verifies that the value at index 2 is a GameObject.
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The fitter is checked as a TouchEventFitter, unboxed as an int and converted back to
			// the enum.
			TouchEventFitter fitter = (TouchEventFitter)((int)LuaInterface.ToLua.CheckObject(L, 3, typeof(TouchEventFitter)));
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			uIEventsTrigger.Register(obj, fitter, func);
			// Register returns nothing to Lua.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Remove takes two values, the component and the GameObject to pass to its Remove.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Remove(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			uIEventsTrigger.Remove(obj);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the same four arguments as _Register but returns the member's boolean result to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int bindButtonClick(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UIEventsTrigger uIEventsTrigger = (UIEventsTrigger)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIEventsTrigger));
			UnityEngine.GameObject gobj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			TouchEventFitter fitter = (TouchEventFitter)((int)LuaInterface.ToLua.CheckObject(L, 3, typeof(TouchEventFitter)));
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			bool b = uIEventsTrigger.bindButtonClick(gobj, fitter, func);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so one value is returned.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Static binding, so there is no component at index 1 and every argument sits one slot lower
	/// than in bindButtonClick.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AddButtonClick(System.IntPtr L)
	{
		int result;
		try
		{
			// Three values are required: the GameObject, the fitter and the function.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject gobj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			TouchEventFitter fitter = (TouchEventFitter)((int)LuaInterface.ToLua.CheckObject(L, 2, typeof(TouchEventFitter)));
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			// Called on the type, not on an instance.
			bool b = UIEventsTrigger.AddButtonClick(gobj, fitter, func);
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
	/// Both operands are fetched with ToObject and cast without a type check; a value that isn't a
	/// UnityEngine.Object makes the cast throw, and the catch reports it as a Lua error.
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
			// UnityEngine.Object's overloaded == is used, so a destroyed component compares equal
			// to null.
			bool b = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			// The null third argument keeps the exception's own message.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
