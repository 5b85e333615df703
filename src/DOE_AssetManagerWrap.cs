/// <summary>
/// Binds DOE.AssetManager to Lua so scripts can load asset bundles, assets and sprites, instantiate
/// objects and resolve file aliases. Each callback checks the exact argument count, with the
/// manager at stack slot 1, converts the rest, calls the C# method, pushes its result and returns
/// the number of values pushed. LoadBundle is the one entry that takes a callback, and it turns a
/// Lua function into a C# delegate before the call. Equality is registered as __eq, so Lua == on
/// two managers compares them as Unity objects.
/// </summary>
public class DOE_AssetManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Naming UnityEngine.MonoBehaviour as the base links this class to that binding, so
		// inherited Unity members are not bound again here.
		L.BeginClass(typeof(DOE.AssetManager), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("init", init);
		L.RegFunction("LoadBundleFromFile", LoadBundleFromFile);
		L.RegFunction("LoadBundle", LoadBundle);
		L.RegFunction("CacheBundle", CacheBundle);
		L.RegFunction("GetFileAlias", GetFileAlias);
		L.RegFunction("Instantiate", Instantiate);
		L.RegFunction("LoadAsset", LoadAsset);
		L.RegFunction("LoadAllAssets", LoadAllAssets);
		L.RegFunction("LoadSpriteFromSheet", LoadSpriteFromSheet);
		L.RegFunction("LoadSpriteSheet", LoadSpriteSheet);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int init(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			obj.init();
			// init returns nothing, so 0 values go back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadBundleFromFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// luaL_checkboolean raises a Lua error when slot 3 is not a boolean.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			UnityEngine.AssetBundle o = obj.LoadBundleFromFile(arg0,arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            System.Action<UnityEngine.AssetBundle, System.Collections.Generic.Dictionary<string, UnityEngine.AssetBundle>> arg1 = null;
            LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

            // Slot 3 decides how the callback is built. A Lua function is wrapped by
            // DelegateFactory into an Action taking a bundle and a string-keyed dictionary of
            // bundles. Any other value goes through CheckObject as a delegate of that same type.
            if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg1 = (System.Action<UnityEngine.AssetBundle, System.Collections.Generic.Dictionary<string, UnityEngine.AssetBundle>>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<UnityEngine.AssetBundle, System.Collections.Generic.Dictionary<string, UnityEngine.AssetBundle>>));
            }
            else
            {
			    LuaInterface.LuaFunction func3 = LuaInterface.ToLua.ToLuaFunction(L, 3);
			    arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.AssetBundle, System.Collections.Generic.Dictionary<string, UnityEngine.AssetBundle>>), func3) as System.Action<UnityEngine.AssetBundle, System.Collections.Generic.Dictionary<string, UnityEngine.AssetBundle>>;
            }

			obj.LoadBundle(arg0,arg1);
			// Returns 0 because LoadBundle returns void; any result can come back only through the
			// delegate passed in.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CacheBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			// The boolean in slot 3 is passed unchanged as CacheBundle's second parameter; nothing
			// is pushed back.
			obj.CacheBundle(arg0,arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFileAlias(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string o = obj.GetFileAlias(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Instantiate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The type argument is a System.Type userdata, not a Lua string, and CheckObject
			// raises an error for a value of another type.
			System.Type arg1 = (System.Type)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Type));
			UnityEngine.Object o = obj.Instantiate(arg0,arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAsset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.Type arg1 = (System.Type)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Type));
			UnityEngine.Object o = obj.LoadAsset(arg0,arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAllAssets(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.Type arg1 = (System.Type)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Type));
			// The whole array is pushed as one value, so Lua gets a single array object rather
			// than several return values.
			UnityEngine.Object[] o = obj.LoadAllAssets(arg0,arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadSpriteFromSheet(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Slots 2 and 3 map in order to the method's two string parameters.
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			UnityEngine.Sprite o = obj.LoadSpriteFromSheet(arg0,arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadSpriteSheet(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DOE.AssetManager obj = (DOE.AssetManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.AssetManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.Object[] o = obj.LoadSpriteSheet(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used without a type check. A nil operand becomes null, and a non-Unity
			// object throws InvalidCastException, which is reported as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's == operator rather than plain reference equality, so a
			// destroyed object compares equal to null, and two references to the same manager give
			// true.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
