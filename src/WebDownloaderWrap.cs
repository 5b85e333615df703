/// <summary>
/// Exposes WebDownloader to Lua through tolua. Register fills a class table with a constructor,
/// three methods, a tostring hook and a read/write progrsss property, each bound to a static
/// callback here. Each callback reads its arguments off the Lua stack at L, with the instance in
/// slot 1, forwards the call to the WebDownloader object, and returns how many values it pushed
/// back. A C# exception is caught and passed to toluaL_exception, so Lua sees an error instead of
/// the managed exception crossing the native boundary.
/// </summary>
public class WebDownloaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar up to EndClass goes into this class table, whose base is
		// System.Object.
		L.BeginClass(typeof(global::WebDownloader), typeof(System.Object));
		L.RegFunction("StartDwonload", StartDwonload);
		L.RegFunction("AddDwonloadTask", AddDwonloadTask);
		L.RegFunction("CheckMd5", CheckMd5);
		L.RegFunction("New", _CreateWebDownloader);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Both getter and setter are given, so Lua may read and assign progrsss.
		L.RegVar("progrsss", get_progrsss, set_progrsss);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateWebDownloader(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound: New() succeeds, while New(x) raises the
			// error below.
			if (count == 0)
			{
				global::WebDownloader obj = new global::WebDownloader();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: WebDownloader.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int StartDwonload(System.IntPtr L)
	{
		try
		{
			// Exactly one stack value is required, the instance itself; called with dot syntax
			// instead of colon, the instance is missing and the check fails.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::WebDownloader obj = (global::WebDownloader)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::WebDownloader));
			obj.StartDwonload();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AddDwonloadTask(System.IntPtr L)
	{
		try
		{
			// Four values are required: the instance plus three strings, passed on in stack order
			// 2, 3, 4.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			global::WebDownloader obj = (global::WebDownloader)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::WebDownloader));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			obj.AddDwonloadTask(arg0,arg1,arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckMd5(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::WebDownloader obj = (global::WebDownloader)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::WebDownloader));
			obj.CheckMd5();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_progrsss(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check; if slot 1 is nil, o stays null and reading obj.progrsss
			// throws, which the catch reports as the nil-index message instead of the raw
			// exception text.
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::WebDownloader obj = (global::WebDownloader)o;
			System.Single ret = obj.progrsss;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index progrsss on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_progrsss(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::WebDownloader obj = (global::WebDownloader)o;
			// luaL_checknumber raises a Lua error for a non-number, and the double is narrowed to
			// float, so precision beyond single is lost.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.progrsss = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index progrsss on a nil value" : e.Message);
		}
	}
}
