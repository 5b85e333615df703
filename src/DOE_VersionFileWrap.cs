/// <summary>
/// Exposes DOE.VersionFile to Lua through ToLua, with DOE.HBaseFile registered as its Lua base
/// class. Register binds each Lua-visible name to one of the static callbacks below. Each callback
/// checks the argument count and types on the Lua stack, calls the matching constructor or instance
/// method, pushes any result and returns how many values it pushed. A C# exception is caught inside
/// each callback and turned into a Lua error, so it never unwinds through the native Lua caller.
/// </summary>
public class DOE_VersionFileWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass must bracket the registrations, and every RegFunction between
		// them attaches to the VersionFile class table.
		L.BeginClass(typeof(DOE.VersionFile), typeof(DOE.HBaseFile));
		L.RegFunction("RefreshPersistent", RefreshPersistent);
		L.RegFunction("isCanLoadPersistent", isCanLoadPersistent);
		L.RegFunction("isDown", isDown);
		L.RegFunction("isHot", isHot);
		L.RegFunction("VesionForNum", VesionForNum);
		L.RegFunction("New", _CreateDOE_VersionFile);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as one that native Lua code calls back into, which
	/// ahead-of-time platforms need in order to build a callable stub.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDOE_VersionFile(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count, and only the five-argument form is accepted.
			// New("a", "b", "c", fn, {}) builds an object, while any other count raises a Lua
			// error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 5)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				string arg1 = LuaInterface.ToLua.CheckString(L, 2);
				string arg2 = LuaInterface.ToLua.CheckString(L, 3);
				System.Action<LuaInterface.LuaTable, bool> arg3 = null;
				LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

				// Argument 4 may be a plain Lua function or an object that already holds the
				// delegate type. A non-function goes through CheckObject, which raises a Lua error
				// on a mismatched type.
				if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg3 = (System.Action<LuaInterface.LuaTable,bool>)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.Action<LuaInterface.LuaTable, bool>));
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					// DelegateFactory wraps the Lua function in an Action<LuaTable, bool>, so C#
					// code can later invoke it like any delegate.
					arg3 = (System.Action<LuaInterface.LuaTable, bool>)DelegateFactory.CreateDelegate(typeof(System.Action<LuaInterface.LuaTable, bool>), func);
				}

				LuaInterface.LuaTable arg4 = LuaInterface.ToLua.CheckLuaTable(L, 5);
				DOE.VersionFile obj = new DOE.VersionFile(arg0, arg1, arg2, arg3, arg4);
				// The new object is pushed to Lua, and returning 1 tells Lua there is one result.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.VersionFile.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshPersistent(System.IntPtr L)
	{
		try
		{
			// A count of 1 means only the self object, which is exactly what colon syntax
			// supplies, as in obj:RefreshPersistent().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DOE.VersionFile obj = (DOE.VersionFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.VersionFile));
			obj.RefreshPersistent();
			// Returns 0 because the method has no result to hand back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isCanLoadPersistent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DOE.VersionFile obj = (DOE.VersionFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.VersionFile));
			bool o = obj.isCanLoadPersistent();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isDown(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DOE.VersionFile obj = (DOE.VersionFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.VersionFile));
			bool o = obj.isDown();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isHot(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DOE.VersionFile obj = (DOE.VersionFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.VersionFile));
			bool o = obj.isHot();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int VesionForNum(System.IntPtr L)
	{
		try
		{
			// Two arguments are needed: self and a string. obj:VesionForNum(s) puts the string at
			// index 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DOE.VersionFile obj = (DOE.VersionFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.VersionFile));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			int o = obj.VesionForNum(arg0);
			// The int result reaches Lua as an integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
