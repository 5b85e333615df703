/*
 * Exposes DOE.HABFile to Lua through one static callback per member. Register ties each callback
 * and field getter to a Lua name inside whichever module is open, which is DOE when LuaBinder
 * calls it. When Lua calls a member, its callback reads the arguments from the Lua stack (receiver
 * first), calls the HABFile member, pushes the result and returns how many values it pushed. Any
 * exception is caught and handed to toluaL_exception, which turns it into a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds DOE.HABFile, the base of DOE.HotFile and DOE.AssetFile: the download lists they compute
/// and the path lookups. The lists come to Lua as arrays; the dictionaries and DownTextVO as opaque
/// values.
/// </summary>
public class DOE_HABFileWrap
{
	public static void Register(LuaState L)
	{
		// Passing HBaseFile as the base links this class to that registration; LuaBinder binds
		// DOE_HBaseFileWrap just before this wrap.
		L.BeginClass(typeof(DOE.HABFile), typeof(DOE.HBaseFile));
		L.RegFunction("ResetPersistentFile", ResetPersistentFile);
		L.RegFunction("getDownVO", getDownVO);
		L.RegFunction("GetBundlePath", GetBundlePath);
		L.RegFunction("GetFullPath", GetFullPath);
		// Lua creates instances with DOE.HABFile.New(...), which runs the constructor callback
		// below.
		L.RegFunction("New", _CreateDOE_HABFile);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// All five fields are registered with a null setter, so Lua gets read access only.
		L.RegVar("bundleDownDic", get_bundleDownDic, null);
		L.RegVar("downTextDic", get_downTextDic, null);
		L.RegVar("bundleDownList", get_bundleDownList, null);
		L.RegVar("bundleDownLists", get_bundleDownLists, null);
		L.RegVar("assetDownList", get_assetDownList, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDOE_HABFile(IntPtr L)
	{
		try
		{
			// The argument count picks the overload; only the five-argument form exists, so any
			// other count falls through to the error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 5)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.CheckString(L, 3);
				System.Action<LuaTable,System.Boolean> arg3 = null;
				// The fourth argument may be a Lua function or a delegate already held as a C#
				// object. A function is wrapped by DelegateFactory into an Action that forwards
				// its LuaTable and bool to that function.
				LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					arg3 = (System.Action<LuaTable,System.Boolean>)ToLua.CheckObject(L, 4, typeof(System.Action<LuaTable,System.Boolean>));
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					arg3 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaTable,System.Boolean>), func) as System.Action<LuaTable,System.Boolean>;
				}
				LuaTable arg4 = ToLua.CheckLuaTable(L, 5);
				var obj = new DOE.HABFile(arg0, arg1, arg2, arg3, arg4);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.HABFile.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetPersistentFile(IntPtr L)
	{
		try
		{
			// Only the receiver is expected, as in a colon call hb:ResetPersistentFile(); nothing
			// is pushed, so the callback returns 0.
			ToLua.CheckArgsCount(L, 1);
			DOE.HABFile obj = (DOE.HABFile)ToLua.CheckObject(L, 1, typeof(DOE.HABFile));
			obj.ResetPersistentFile();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getDownVO(IntPtr L)
	{
		try
		{
			// Slot 1 holds the HABFile receiver and slot 2 the name, as a colon call lays them
			// out.
			ToLua.CheckArgsCount(L, 2);
			DOE.HABFile obj = (DOE.HABFile)ToLua.CheckObject(L, 1, typeof(DOE.HABFile));
			string arg0 = ToLua.CheckString(L, 2);
			DOE.DownTextVO o = obj.getDownVO(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBundlePath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOE.HABFile obj = (DOE.HABFile)ToLua.CheckObject(L, 1, typeof(DOE.HABFile));
			string arg0 = ToLua.CheckString(L, 2);
			string o = obj.GetBundlePath(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFullPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOE.HABFile obj = (DOE.HABFile)ToLua.CheckObject(L, 1, typeof(DOE.HABFile));
			string arg0 = ToLua.CheckString(L, 2);
			string o = obj.GetFullPath(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bundleDownDic(IntPtr L)
	{
		// o is declared outside the try so the catch can tell the two failures apart. With a nil
		// receiver, o stays null and the field read throws. Otherwise the failure came from the
		// cast or the getter itself.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOE.HABFile obj = (DOE.HABFile)o;
			ToLua.PushObject(L, obj.bundleDownDic);
			return 1;
		}
		catch (Exception e)
		{
			// Example: hb.bundleDownDic with hb nil reports the nil-index message. A receiver that
			// is not an HABFile fails the cast and reports the cast exception's message instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bundleDownDic on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_downTextDic(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOE.HABFile obj = (DOE.HABFile)o;
			ToLua.PushObject(L, obj.downTextDic);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index downTextDic on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bundleDownList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOE.HABFile obj = (DOE.HABFile)o;
			ToLua.Push(L, obj.bundleDownList);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bundleDownList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bundleDownLists(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOE.HABFile obj = (DOE.HABFile)o;
			ToLua.Push(L, obj.bundleDownLists);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bundleDownLists on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_assetDownList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOE.HABFile obj = (DOE.HABFile)o;
			ToLua.Push(L, obj.assetDownList);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index assetDownList on a nil value" : e.Message);
		}
	}
}
