/// <summary>
/// Exposes DOE.ABTextFile to Lua through the tolua runtime, binding a constructor, four methods and
/// two dictionary fields to static callbacks. Each callback reads its arguments from the Lua stack,
/// calls the matching member on the C# object, pushes any result and returns how many values it
/// pushed. Every callback catches exceptions and hands them to toluaL_exception, so they reach Lua
/// as Lua errors instead of unwinding through native code. Register must run for these callbacks to
/// be reachable from Lua.
/// </summary>
public class DOE_ABTextFileWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The second type makes DOE.TextFile the Lua-side base, so members bound for that class
		// are reachable through inheritance. Every RegFunction and RegVar has to sit between
		// BeginClass and EndClass.
		L.BeginClass(typeof(DOE.ABTextFile), typeof(DOE.TextFile));
		L.RegFunction("GetAssetNames", GetAssetNames);
		L.RegFunction("GetBundlePath", GetBundlePath);
		L.RegFunction("GetFullPath", GetFullPath);
		L.RegFunction("Clear", Clear);
		L.RegFunction("New", _CreateDOE_ABTextFile);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter with a setter, so Lua reads and writes _sizeMap as a plain field;
		// for example, f._sizeMap = m runs set__sizeMap.
		L.RegVar("_sizeMap", get__sizeMap, set__sizeMap);
		L.RegVar("_hotStateMap", get__hotStateMap, set__hotStateMap);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDOE_ABTextFile(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// New takes exactly one string; with the stack ["x"] it builds the object and pushes
			// it, so Lua receives one value. Any other count, zero or two included, raises a Lua
			// error without calling the constructor.
			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				DOE.ABTextFile obj = new DOE.ABTextFile(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.ABTextFile.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts the C# exception into a Lua error, so a failing constructor surfaces in the
			// calling script.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAssetNames(System.IntPtr L)
	{
		try
		{
			// Instance calls pass the object at stack slot 1, so obj:GetAssetNames(s) gives a
			// count of 2. A dot call without the object fails this check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DOE.ABTextFile obj = (DOE.ABTextFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.ABTextFile));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string o = obj.GetAssetNames(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBundlePath(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DOE.ABTextFile obj = (DOE.ABTextFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.ABTextFile));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string o = obj.GetBundlePath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFullPath(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DOE.ABTextFile obj = (DOE.ABTextFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.ABTextFile));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string o = obj.GetFullPath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Clear(System.IntPtr L)
	{
		try
		{
			// Only the object itself is expected, so obj:Clear() gives a count of 1.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DOE.ABTextFile obj = (DOE.ABTextFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.ABTextFile));
			obj.Clear();
			// Returns 0 because Clear pushes nothing back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__sizeMap(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not check the type. A nil self leaves o null, the cast yields null and
			// reading the field throws, so the catch reports indexing a nil value. A value of the
			// wrong type throws InvalidCastException, and its own message is used.
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.ABTextFile obj = (DOE.ABTextFile)o;
			System.Collections.Generic.Dictionary<string,string> ret = obj._sizeMap;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _sizeMap on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__hotStateMap(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.ABTextFile obj = (DOE.ABTextFile)o;
			System.Collections.Generic.Dictionary<string,string> ret = obj._hotStateMap;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _hotStateMap on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set__sizeMap(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.ABTextFile obj = (DOE.ABTextFile)o;
			// The new value is checked against Dictionary<string,string>, and a value of another
			// type raises an error before the field is touched. The assignment replaces the whole
			// map reference.
			System.Collections.Generic.Dictionary<string,string> arg0 = (System.Collections.Generic.Dictionary<string,string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string,string>));
			obj._sizeMap = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _sizeMap on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set__hotStateMap(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.ABTextFile obj = (DOE.ABTextFile)o;
			System.Collections.Generic.Dictionary<string,string> arg0 = (System.Collections.Generic.Dictionary<string,string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string,string>));
			obj._hotStateMap = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _hotStateMap on a nil value" : e.Message);
		}
	}
}
