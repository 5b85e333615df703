/*
 * Exposes the LayoutGroupEx.Constraint enum to Lua as three read-only entries plus IntToEnum. The
 * entries are registered with a null setter, so Lua can read them but not assign them, and each
 * getter pushes one constant.
 */
using System;
using LuaInterface;

public class LayoutGroupEx_ConstraintWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(LayoutGroupEx.Constraint));
		L.RegVar("Flexible", new LuaCSFunction(LayoutGroupEx_ConstraintWrap.get_Flexible), null);
		L.RegVar("FixedColumnCount", new LuaCSFunction(LayoutGroupEx_ConstraintWrap.get_FixedColumnCount), null);
		L.RegVar("FixedRowCount", new LuaCSFunction(LayoutGroupEx_ConstraintWrap.get_FixedRowCount), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(LayoutGroupEx_ConstraintWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Flexible(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Constraint.Flexible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FixedColumnCount(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Constraint.FixedColumnCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FixedRowCount(IntPtr L)
	{
		ToLua.Push(L, LayoutGroupEx.Constraint.FixedRowCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// A non-number reads as 0, and fractions truncate toward zero. The cast to Constraint does
		// not check that the integer names a member, so unnamed values pass through unchanged.
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		LayoutGroupEx.Constraint o = (LayoutGroupEx.Constraint)arg;
		ToLua.Push(L, o);
		return 1;
	}
}
