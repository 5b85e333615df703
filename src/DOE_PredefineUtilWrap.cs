/// <summary>
/// Exposes DOE.PredefineUtil to Lua as a class with a zero-argument constructor, a string
/// conversion, and six static values registered with getters only. Register builds the table. Each
/// getter reads its static member on every access, pushes it as a Lua boolean or integer, and
/// returns 1 for that single result. An exception in any callback is raised as a Lua error instead
/// of crossing into native code.
/// </summary>
public class DOE_PredefineUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DOE.PredefineUtil), typeof(System.Object),null);
		L.RegFunction("New", _CreateDOE_PredefineUtil);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// A null setter is passed for all six, and this class has no setter wrappers, so Lua can
		// only read these values.
		L.RegVar("IsLuaLoad", get_IsLuaLoad, null);
		L.RegVar("IsVoice", get_IsVoice, null);
		L.RegVar("IsWin", get_IsWin, null);
		L.RegVar("IsBundleLoad", get_IsBundleLoad, null);
		L.RegVar("Platform", get_Platform, null);
		L.RegVar("PlatformId", get_PlatformId, null);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDOE_PredefineUtil(System.IntPtr L)
	{
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Only a call with no arguments constructs; PredefineUtil.New(x) raises the ctor
			// error.
			if (count == 0)
			{
				DOE.PredefineUtil obj = new DOE.PredefineUtil();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.PredefineUtil.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsLuaLoad(System.IntPtr L)
	{
		try
		{
			// The value is evaluated on each access and nothing is cached on the Lua side, so
			// every read reflects the current C# value.
			LuaInterface.LuaDLL.lua_pushboolean(L, DOE.PredefineUtil.IsLuaLoad);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsVoice(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, DOE.PredefineUtil.IsVoice);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsWin(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, DOE.PredefineUtil.IsWin);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsBundleLoad(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, DOE.PredefineUtil.IsBundleLoad);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Platform(System.IntPtr L)
	{
		try
		{
			// Platform is pushed with lua_pushinteger, so Lua receives a number rather than a
			// boolean like the four flags above.
			LuaInterface.LuaDLL.lua_pushinteger(L, DOE.PredefineUtil.Platform);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlatformId(System.IntPtr L)
	{
		try
		{
			// PlatformId is pushed the same way as Platform; these are two separate members, and
			// this class does not relate them.
			LuaInterface.LuaDLL.lua_pushinteger(L, DOE.PredefineUtil.PlatformId);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
