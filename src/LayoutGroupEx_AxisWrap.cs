/*
 * Exposes the LayoutGroupEx.Axis enum to Lua as read-only Horizontal and Vertical entries plus an
 * IntToEnum converter. Each getter pushes one constant and returns one result.
 */
using System;
using LuaInterface;

public class LayoutGroupEx_AxisWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(LayoutGroupEx.Axis));
		L.RegVar("Horizontal", new LuaCSFunction(LayoutGroupEx_AxisWrap.get_Horizontal), null);
		L.RegVar("Vertical", new LuaCSFunction(LayoutGroupEx_AxisWrap.get_Vertical), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(LayoutGroupEx_AxisWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Horizontal(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Axis.Horizontal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Vertical(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Axis.Vertical);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 for a non-number, and the cast truncates, so 1.9 gives 1. The enum
		// cast checks no range.
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		LayoutGroupEx.Axis o = (LayoutGroupEx.Axis)arg;
		ToLua.Push(L, o);
		return 1;
	}
}
