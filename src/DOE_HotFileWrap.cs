/*
 * Exposes DOE.HotFile to Lua, registered with DOE.HABFile as its base class so the members it
 * inherits come from that class's registration. Only the constructor and __tostring are bound
 * here. The constructor callback checks its arguments with the same five-argument shape used by
 * the other file wrappers and pushes the new instance back to Lua.
 */
using System;
using LuaInterface;

public class DOE_HotFileWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(DOE.HotFile), typeof(DOE.HABFile));
        L.RegFunction("New", _CreateDOE_HotFile);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDOE_HotFile(IntPtr L)
	{
		try
        {
            int count = LuaDLL.lua_gettop(L);

            // Any argument count other than five falls through to the luaL_throw below.
            if (count == 5)
            {
                System.String arg0 = ToLua.CheckString(L, 1);
                System.String arg1 = ToLua.CheckString(L, 2);
                System.String arg2 = ToLua.CheckString(L, 3);
                System.Action<LuaTable,System.Boolean> arg3 = null;
               	LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

               	// A Lua function in slot 4 is wrapped into a delegate; any other value must
               	// already be an Action<LuaTable, bool>.
               	if (funcType3 != LuaTypes.LUA_TFUNCTION)
               	{
               		arg3 = (System.Action<LuaTable,System.Boolean>)ToLua.CheckObject(L, 4, typeof(System.Action<LuaTable,System.Boolean>));
               	}
               	else
               	{
                    LuaFunction func = ToLua.ToLuaFunction(L, 4);
             		arg3 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaTable,System.Boolean>), func) as System.Action<LuaTable,System.Boolean>;
               	}
                   // Slot 5 must hold a Lua table, or the check raises an error.
                   LuaTable arg4 = ToLua.CheckLuaTable(L, 5);
                var obj = new DOE.HotFile(arg0, arg1, arg2, arg3, arg4);
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.HotFile.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
	}
}
