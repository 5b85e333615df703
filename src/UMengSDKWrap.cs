/*
 * Binds the UMengSDK class, which derives from SDKBase, into Lua as a New constructor plus five
 * instance methods. Each method unpacks Lua arguments into strings, an int and Dictionary<string,
 * string> objects, then forwards them to the C# instance. Every wrapper returns the number of
 * values it pushed and turns exceptions into Lua errors.
 */
using System;
using System.Collections.Generic;
using LuaFramework;
using LuaInterface;

public class UMengSDKWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UMengSDK), typeof(SDKBase), null);
		L.RegFunction("Init", new LuaCSFunction(UMengSDKWrap.Init));
		L.RegFunction("Login", new LuaCSFunction(UMengSDKWrap.Login));
		L.RegFunction("Logout", new LuaCSFunction(UMengSDKWrap.Logout));
		L.RegFunction("GameCenter", new LuaCSFunction(UMengSDKWrap.GameCenter));
		L.RegFunction("RegisterAccount", new LuaCSFunction(UMengSDKWrap.RegisterAccount));
		// Lua creates instances with UMengSDK.New(), and that constructor wrapper accepts only the
		// no-argument form.
		L.RegFunction("New", new LuaCSFunction(UMengSDKWrap._CreateUMengSDK));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUMengSDK(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count. Zero builds a new instance and pushes it as one
			// result; anything else, such as New(1), is thrown as an invalid-argument error.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				UMengSDK o = new UMengSDK();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UMengSDK.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Three stack values are required: the instance, a Dictionary<string, string> and a
			// numeric server id.
			ToLua.CheckArgsCount(L, 3);
			UMengSDK uMengSDK = (UMengSDK)ToLua.CheckObject(L, 1, typeof(UMengSDK));
			Dictionary<string, string> appInfos = (Dictionary<string, string>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, string>));
			// luaL_checknumber yields a double and the cast truncates toward zero, so 12.9 becomes
			// 12 and -1.5 becomes -1.
			int serverId = (int)LuaDLL.luaL_checknumber(L, 3);
			uMengSDK.Init(appInfos, serverId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Login(IntPtr L)
	{
		int result;
		try
		{
			// Two values are required: the instance and the dictionary. Logout below has the same
			// shape.
			ToLua.CheckArgsCount(L, 2);
			UMengSDK uMengSDK = (UMengSDK)ToLua.CheckObject(L, 1, typeof(UMengSDK));
			Dictionary<string, string> userInfo = (Dictionary<string, string>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, string>));
			uMengSDK.Login(userInfo);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Logout(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UMengSDK uMengSDK = (UMengSDK)ToLua.CheckObject(L, 1, typeof(UMengSDK));
			Dictionary<string, string> dictionaryParam = (Dictionary<string, string>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, string>));
			uMengSDK.Logout(dictionaryParam);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GameCenter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UMengSDK uMengSDK = (UMengSDK)ToLua.CheckObject(L, 1, typeof(UMengSDK));
			// The action string is at index 2 and the dictionary is at index 3; both are checked
			// before the forward runs.
			string action = ToLua.CheckString(L, 2);
			Dictionary<string, string> paramStuff = (Dictionary<string, string>)ToLua.CheckObject(L, 3, typeof(Dictionary<string, string>));
			uMengSDK.GameCenter(action, paramStuff);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RegisterAccount(IntPtr L)
	{
		int result;
		try
		{
			// Same order as GameCenter: instance, string id, then dictionary. A count other than
			// three fails before any argument is read.
			ToLua.CheckArgsCount(L, 3);
			UMengSDK uMengSDK = (UMengSDK)ToLua.CheckObject(L, 1, typeof(UMengSDK));
			string id = ToLua.CheckString(L, 2);
			Dictionary<string, string> userInfo = (Dictionary<string, string>)ToLua.CheckObject(L, 3, typeof(Dictionary<string, string>));
			uMengSDK.RegisterAccount(id, userInfo);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
