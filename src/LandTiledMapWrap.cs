/*
 * Exposes LandTiledMap to Lua as a subclass of LuaTiledMap, binding three methods, Lua equality,
 * tostring and three read-write fields. The method callbacks validate self with CheckObject and a
 * fixed argument count. The field getters and setters fetch self with ToObject and keep it in a
 * local declared outside the try, so the catch can tell a nil receiver from any other failure.
 * Register has to run on the LuaState before scripts can reach any of these names.
 */
using LuaInterface;

public class LandTiledMapWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LandTiledMap), typeof(LuaTiledMap));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("AddTieldTypeSytle", new LuaInterface.LuaCSFunction(AddTieldTypeSytle));
		L.RegFunction("TieldTypeSytle", new LuaInterface.LuaCSFunction(TieldTypeSytle));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter with a setter: reading map.OnCreateAsset in Lua runs
		// get_OnCreateAsset, and assigning it runs set_OnCreateAsset.
		L.RegVar("OnCreateAsset", new LuaInterface.LuaCSFunction(get_OnCreateAsset), new LuaInterface.LuaCSFunction(set_OnCreateAsset));
		L.RegVar("OnCreateAsset2", new LuaInterface.LuaCSFunction(get_OnCreateAsset2), new LuaInterface.LuaCSFunction(set_OnCreateAsset2));
		L.RegVar("ignoreTieldLevels", new LuaInterface.LuaCSFunction(get_ignoreTieldLevels), new LuaInterface.LuaCSFunction(set_ignoreTieldLevels));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Only self is accepted, so the call is map:Init(); extra arguments raise a Lua error
			// before Init runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::LandTiledMap obj = (global::LandTiledMap)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::LandTiledMap));
			obj.Init();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddTieldTypeSytle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			global::LandTiledMap obj = (global::LandTiledMap)ToLua.CheckObject(L, 1, typeof(global::LandTiledMap));
			// Slot 2 is truncated to int and slot 3 must be a string; map:AddTieldTypeSytle(3.0,
			// s) passes 3 and s, in that order.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.AddTieldTypeSytle(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TieldTypeSytle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			global::LandTiledMap obj = (global::LandTiledMap)ToLua.CheckObject(L, 1, typeof(global::LandTiledMap));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The string returned for the integer key is pushed back as the single Lua result.
			string o = obj.TieldTypeSytle(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject rather than CheckObject lets either side be nil, which becomes null; the
			// comparison then uses UnityEngine.Object's == overload, under which a destroyed
			// object compares equal to nil.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnCreateAsset(System.IntPtr L)
	{
		// Declared outside the try so the catch can see whether self was nil.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::LandTiledMap obj = (global::LandTiledMap)o;
			LuaInterface.LuaFunction ret = obj.OnCreateAsset;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// If slot 1 was nil, the cast yields null and reading the field throws; that case is
			// reported as a Lua-style index error, while any other failure, such as self being a
			// different type, keeps the exception's own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnCreateAsset on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnCreateAsset2(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::LandTiledMap obj = (global::LandTiledMap)o;
			LuaInterface.LuaFunction ret = obj.OnCreateAsset2;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnCreateAsset2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ignoreTieldLevels(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::LandTiledMap obj = (global::LandTiledMap)o;
			System.Collections.Generic.List<int> ret = obj.ignoreTieldLevels;
			// The list is pushed as a C# object rather than converted to a Lua table.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ignoreTieldLevels on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnCreateAsset(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::LandTiledMap obj = (global::LandTiledMap)o;
			// Slot 2 is checked before the assignment, so a failed check leaves the previous
			// callback in place.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.OnCreateAsset = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnCreateAsset on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnCreateAsset2(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::LandTiledMap obj = (global::LandTiledMap)o;
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.OnCreateAsset2 = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnCreateAsset2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ignoreTieldLevels(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			global::LandTiledMap obj = (global::LandTiledMap)o;
			// A value in slot 2 that is not a List<int> fails CheckObject, and the field keeps its
			// previous list.
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			obj.ignoreTieldLevels = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// Same nil-receiver message scheme as the getters, naming the field being assigned.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ignoreTieldLevels on a nil value" : e.Message);
		}
	}
}
