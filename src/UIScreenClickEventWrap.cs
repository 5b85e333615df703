/*
 * Exposes a UIScreenClickEvent component to Lua with no methods of its own. Register adds
 * equality, string conversion and two read-write properties holding LuaFunction callbacks. Getters
 * push the stored function, setters take a function from index 2, and each reports failures
 * through toluaL_exception.
 */
using System;
using LuaInterface;

public class UIScreenClickEventWrap
{
	public static void Register(LuaState L)
	{
		// MonoBehaviour as base lets inherited members resolve through the base class table.
		L.BeginClass(typeof(UIScreenClickEvent), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", new LuaCSFunction(UIScreenClickEventWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("OnScreenClickEvent", new LuaCSFunction(UIScreenClickEventWrap.get_OnScreenClickEvent), new LuaCSFunction(UIScreenClickEventWrap.set_OnScreenClickEvent));
		L.RegVar("OnEscapeClickEvent", new LuaCSFunction(UIScreenClickEventWrap.get_OnEscapeClickEvent), new LuaCSFunction(UIScreenClickEventWrap.set_OnEscapeClickEvent));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two operands are required, as Lua supplies for an == comparison.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's == operator, so the result follows Unity's equality rather
			// than plain reference identity of the userdata.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnScreenClickEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// obj is kept outside the try; if it is null, the field read below throws and the
			// catch reports a nil-index message.
			obj = ToLua.ToObject(L, 1);
			UIScreenClickEvent uIScreenClickEvent = (UIScreenClickEvent)obj;
			LuaFunction onScreenClickEvent = uIScreenClickEvent.OnScreenClickEvent;
			// One result is pushed: the stored callback for screen clicks.
			ToLua.Push(L, onScreenClickEvent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnScreenClickEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnEscapeClickEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIScreenClickEvent uIScreenClickEvent = (UIScreenClickEvent)obj;
			LuaFunction onEscapeClickEvent = uIScreenClickEvent.OnEscapeClickEvent;
			// Pushes the escape callback as the single result, in the same way as the screen-click
			// getter.
			ToLua.Push(L, onEscapeClickEvent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnEscapeClickEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnScreenClickEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIScreenClickEvent uIScreenClickEvent = (UIScreenClickEvent)obj;
			// If this check throws, OnScreenClickEvent keeps its old value because the store below
			// is skipped.
			LuaFunction onScreenClickEvent = ToLua.CheckLuaFunction(L, 2);
			uIScreenClickEvent.OnScreenClickEvent = onScreenClickEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnScreenClickEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnEscapeClickEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIScreenClickEvent uIScreenClickEvent = (UIScreenClickEvent)obj;
			// As with the screen-click setter, the escape field changes only after index 2 passes
			// the function check.
			LuaFunction onEscapeClickEvent = ToLua.CheckLuaFunction(L, 2);
			uIScreenClickEvent.OnEscapeClickEvent = onEscapeClickEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnEscapeClickEvent on a nil value" : e.Message);
		}
		return result;
	}
}
