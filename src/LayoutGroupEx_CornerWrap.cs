/*
 * Exposes the LayoutGroupEx.Corner enum to Lua as four read-only corner entries plus IntToEnum.
 * Lua code reads these constants to compare with or assign to startCorner, whose setter requires a
 * Corner value rather than a plain number.
 */
using System;
using LuaInterface;

public class LayoutGroupEx_CornerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(LayoutGroupEx.Corner));
		L.RegVar("UpperLeft", new LuaCSFunction(LayoutGroupEx_CornerWrap.get_UpperLeft), null);
		L.RegVar("UpperRight", new LuaCSFunction(LayoutGroupEx_CornerWrap.get_UpperRight), null);
		L.RegVar("LowerLeft", new LuaCSFunction(LayoutGroupEx_CornerWrap.get_LowerLeft), null);
		L.RegVar("LowerRight", new LuaCSFunction(LayoutGroupEx_CornerWrap.get_LowerRight), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(LayoutGroupEx_CornerWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UpperLeft(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Corner.UpperLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UpperRight(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Corner.UpperRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LowerLeft(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Corner.LowerLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LowerRight(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Corner.LowerRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber returns 0 for nil or a non-numeric value, and the int cast truncates, so
		// 2.5 gives 2. The Corner cast performs no range check, so integers outside the named
		// corners are still pushed as Corner values.
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		LayoutGroupEx.Corner o = (LayoutGroupEx.Corner)arg;
		ToLua.Push(L, o);
		return 1;
	}
}
