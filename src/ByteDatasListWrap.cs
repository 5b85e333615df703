/// <summary>
/// Exposes ByteDatasList to Lua with integer indexing, a Length property and a constructor that
/// takes one number. Reads by index go through get_Item, which is reached by name, through the
/// .geti entry used for numeric subscripts, and through the indexer that the read-only this
/// property returns. Elements come back as ByteDatas objects pushed as userdata, so Lua can keep
/// calling ByteDatas methods on them. Only reading is bound: no setter is registered for elements,
/// for this or for Length.
/// </summary>
public class ByteDatasListWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(ByteDatasList), typeof(System.Object), null);
        // The .geti name is what list[i] looks up for an integer key; get_Item under its own name
        // serves explicit calls.
        L.RegFunction(".geti", new LuaInterface.LuaCSFunction(get_Item));
        L.RegFunction("get_Item", new LuaInterface.LuaCSFunction(get_Item));
        L.RegFunction("GetByteDatas", new LuaInterface.LuaCSFunction(GetByteDatas));
        L.RegFunction("newByteDatas", new LuaInterface.LuaCSFunction(newByteDatas));
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateByteDatasList));
        // Passing null as the setter makes this read-only from Lua.
        L.RegVar("this", new LuaInterface.LuaCSFunction(_this), null);
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        // Length is registered as a variable with only a getter, so Lua can read it but has no
        // setter to assign through.
        L.RegVar("Length", new LuaInterface.LuaCSFunction(get_Length), null);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateByteDatasList(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                // The single argument is truncated to int, so New(4.7) passes 4 to the
                // ByteDatasList constructor.
                int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
                ByteDatasList obj = new ByteDatasList(arg0);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ByteDatasList.New");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _get_this(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatasList obj = (ByteDatasList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatasList));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // Any exception the C# indexer throws reaches the catch below and becomes a Lua error.
            ByteDatas o = obj[arg0];
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _this(System.IntPtr L)
    {
        try
        {
            // The object at index 1 is copied to the top of the stack so that tolua_bindthis can
            // attach the indexer accessors to it. The value left on the stack is the single result
            // returned.
            LuaInterface.LuaDLL.lua_pushvalue(L, 1);
            LuaInterface.LuaDLL.tolua_bindthis(L, new LuaInterface.LuaCSFunction(_get_this), null);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Item(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatasList obj = (ByteDatasList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatasList));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ByteDatas o = obj[arg0];
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetByteDatas(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatasList obj = (ByteDatasList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatasList));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ByteDatas o = obj.GetByteDatas(arg0);
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int newByteDatas(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ByteDatasList obj = (ByteDatasList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatasList));
            // The int returned by newByteDatas is pushed as a Lua integer.
            int o = obj.newByteDatas();
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Length(System.IntPtr L)
    {
        // o is declared outside the try so that the catch can tell a nil receiver apart from other
        // failures.
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ByteDatasList obj = (ByteDatasList)o;
            int ret = obj.Length;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            // When index 1 was nil, o stays null and obj.Length throws, so the message reports
            // indexing nil. Otherwise, for example with a receiver of the wrong type, the
            // exception's own message is used.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Length on a nil value" : e.Message);
        }
    }
}
