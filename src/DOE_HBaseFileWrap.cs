/*
 * Exposes DOE.HBaseFile to Lua as a class whose base is System.Object. Register binds each
 * Lua-visible name to a static callback, and every callback follows the same path: read and
 * type-check arguments from the Lua stack, call the C# member, push any result, and return how
 * many values it pushed. Any exception is turned into a Lua error through toluaL_exception, so C#
 * failures never unwind past the Lua boundary. Four members are exposed as read-only values, and
 * two methods plus the constructor are exposed as functions.
 */
using System;
using LuaInterface;

public class DOE_HBaseFileWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call between BeginClass and EndClass attaches to the
		// HBaseFile table, so new bindings must go inside this pair.
		L.BeginClass(typeof(DOE.HBaseFile), typeof(System.Object));
		L.RegFunction("StartLoadWWW", StartLoadWWW);
		L.RegFunction("DownFile", DownFile);
        L.RegFunction("New", _CreateDOE_HBaseFile);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Passing null as the setter gives Lua read access only to these four names.
        L.RegVar("serverTxt", get_serverTxt, null);
        L.RegVar("resTxt", get_resTxt, null);
        L.RegVar("curTxt", get_curTxt, null);
        // GetCurrentTxt is read on the C# side as a value, not called, so Lua reads it as
        // obj.GetCurrentTxt rather than calling obj:GetCurrentTxt().
        L.RegVar("GetCurrentTxt", get_GetCurrentTxt, null);
        L.EndClass();
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDOE_HBaseFile(IntPtr L)
	{
		try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the five-argument form is accepted; for example, New(a, b, c, f) with four
            // arguments skips this block and reaches the luaL_throw below.
            if (count == 5)
            {
                System.String arg0 = ToLua.CheckString(L, 1);
                System.String arg1 = ToLua.CheckString(L, 2);
                System.String arg2 = ToLua.CheckString(L, 3);
                System.Action<LuaTable,System.Boolean> arg3 = null;
               	LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

               	// Argument 4 may be either an existing delegate object, checked by its type, or a
               	// plain Lua function, which DelegateFactory wraps into an Action<LuaTable, bool>.
               	if (funcType3 != LuaTypes.LUA_TFUNCTION)
               	{
               		arg3 = (System.Action<LuaTable,System.Boolean>)ToLua.CheckObject(L, 4, typeof(System.Action<LuaTable,System.Boolean>));
               	}
               	else
               	{
                    LuaFunction func = ToLua.ToLuaFunction(L, 4);
             		arg3 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaTable,System.Boolean>), func) as System.Action<LuaTable,System.Boolean>;
               	}
                   // Argument 5 has to be a Lua table, and CheckLuaTable raises a Lua error for
                   // any other type.
                   LuaTable arg4 = ToLua.CheckLuaTable(L, 5);
                var obj = new DOE.HBaseFile(arg0, arg1, arg2, arg3, arg4);
                ToLua.PushObject(L, obj);
                // Returns 1 because exactly one value, the new instance, was pushed.
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.HBaseFile.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartLoadWWW(IntPtr L)
	{
        try
        {
        	// The two slots are the instance at index 1 and the callback at index 2, which matches
        	// a Lua call of the form obj:StartLoadWWW(cb).
        	ToLua.CheckArgsCount(L, 2);
            DOE.HBaseFile obj = (DOE.HBaseFile)ToLua.CheckObject(L, 1, typeof(DOE.HBaseFile));
        	System.Action<LuaTable,System.Boolean> arg0 = null;
        	LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

        	if (funcType2 != LuaTypes.LUA_TFUNCTION)
        	{
        		arg0 = (System.Action<LuaTable,System.Boolean>)ToLua.CheckObject(L, 2, typeof(System.Action<LuaTable,System.Boolean>));
        	}
        	else
        	{
            	LuaFunction func = ToLua.ToLuaFunction(L, 2);
         		arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaTable,System.Boolean>), func) as System.Action<LuaTable,System.Boolean>;
        	}

            obj.StartLoadWWW(arg0);
            // Returns 0 because this call pushes no results back to Lua.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DownFile(IntPtr L)
	{
        try
        {
        	// Only the instance itself is expected, as in obj:DownFile().
        	ToLua.CheckArgsCount(L, 1);
            DOE.HBaseFile obj = (DOE.HBaseFile)ToLua.CheckObject(L, 1, typeof(DOE.HBaseFile));
            obj.DownFile();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_serverTxt(IntPtr L)
    {
		// o is declared outside the try block so the catch can see it; a nil receiver casts to
		// null and then throws on member access, and the catch reports that case as indexing a nil
		// value instead of passing on the raw exception text.
		object o = null;

		try
        {
			o = ToLua.ToObject(L, 1);
            DOE.HBaseFile obj = (DOE.HBaseFile)o;
            System.String ret = obj.serverTxt;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
		catch (Exception e)
        {
			// When o is not null, the failure came from the cast or the member itself, so the
			// exception's own message is kept.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverTxt on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_resTxt(IntPtr L)
    {
		object o = null;

		try
        {
			o = ToLua.ToObject(L, 1);
            DOE.HBaseFile obj = (DOE.HBaseFile)o;
            System.String ret = obj.resTxt;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
		catch (Exception e)
        {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index resTxt on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_curTxt(IntPtr L)
    {
		object o = null;

		try
        {
			o = ToLua.ToObject(L, 1);
            DOE.HBaseFile obj = (DOE.HBaseFile)o;
            System.String ret = obj.curTxt;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
		catch (Exception e)
        {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curTxt on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GetCurrentTxt(IntPtr L)
    {
		object o = null;

		try
        {
			o = ToLua.ToObject(L, 1);
            DOE.HBaseFile obj = (DOE.HBaseFile)o;
            System.String ret = obj.GetCurrentTxt;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
		catch (Exception e)
        {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GetCurrentTxt on a nil value" : e.Message);
        }
    }
}
