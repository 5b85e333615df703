/// <summary>
/// Exposes DOE.AssetFile to Lua as a subclass of DOE.HABFile, binding only a constructor and string
/// conversion. The constructor callback converts five Lua arguments (three strings, a callback and
/// a table) into C# values and pushes the new object.
/// </summary>
public class DOE_AssetFileWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DOE.AssetFile), typeof(DOE.HABFile));
		L.RegFunction("New", _CreateDOE_AssetFile);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDOE_AssetFile(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Exactly five arguments are required; any other count raises a Lua error.
			if (count == 5)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				string arg1 = LuaInterface.ToLua.CheckString(L, 2);
				string arg2 = LuaInterface.ToLua.CheckString(L, 3);
				System.Action<LuaInterface.LuaTable, bool> arg3 = null;
				LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

                // A Lua function in slot 4 is wrapped by DelegateFactory into an Action that calls
                // back into Lua. Any other value must already be a C# delegate of that exact
                // Action type.
                if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    arg3 = (System.Action<LuaInterface.LuaTable, bool>)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.Action<LuaInterface.LuaTable, bool>));
                }
                else
                {
				    LuaInterface.LuaFunction func4 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				    arg3 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaInterface.LuaTable, bool>), func4) as System.Action<LuaInterface.LuaTable, bool>;
                }

				LuaInterface.LuaTable arg4 = LuaInterface.ToLua.CheckLuaTable(L, 5);
				DOE.AssetFile obj = new DOE.AssetFile(arg0,arg1,arg2,arg3,arg4);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.AssetFile.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
