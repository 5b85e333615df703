/// <summary>
/// Binds ByteDatas to Lua as an indexable collection of ByteData, with a constructor, a Length
/// property and methods that convert its contents to and from bytes, Base64 text and a file.
/// Integer subscripts reach get_Item and set_Item through the .geti and .seti entries. The this
/// property returns an indexer with both accessors bound, so elements can be read and replaced from
/// Lua. Every callback validates the stack, forwards to ByteDatas and returns the number of values
/// it pushed; failures of any kind surface as Lua errors. Values stored by index must already be
/// ByteData objects, for example ones made with ByteData.New.
/// </summary>
public class ByteDatasWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(ByteDatas), typeof(System.Object), null);
        L.RegFunction("GetBytes", new LuaInterface.LuaCSFunction(GetBytes));
        L.RegFunction("SaveToBase64", new LuaInterface.LuaCSFunction(SaveToBase64));
        L.RegFunction("SaveBytesToFile", new LuaInterface.LuaCSFunction(SaveBytesToFile));
        L.RegFunction("FromBytes", new LuaInterface.LuaCSFunction(FromBytes));
        L.RegFunction("FromBase64", new LuaInterface.LuaCSFunction(FromBase64));
        L.RegFunction(".geti", new LuaInterface.LuaCSFunction(get_Item));
        L.RegFunction("get_Item", new LuaInterface.LuaCSFunction(get_Item));
        // Registering .seti lets list[i] = value in Lua reach set_Item, so unlike ByteDatasList,
        // elements can be replaced by subscript.
        L.RegFunction(".seti", new LuaInterface.LuaCSFunction(set_Item));
        L.RegFunction("set_Item", new LuaInterface.LuaCSFunction(set_Item));
        L.RegFunction("GetByteData", new LuaInterface.LuaCSFunction(GetByteData));
        L.RegFunction("fillData", new LuaInterface.LuaCSFunction(fillData));
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateByteDatas));
        // The setter slot is null, so this itself cannot be reassigned; element writes go through
        // the indexer it returns.
        L.RegVar("this", new LuaInterface.LuaCSFunction(_this), null);
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        L.RegVar("Length", new LuaInterface.LuaCSFunction(get_Length), null);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateByteDatas(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                // The one numeric argument is truncated to int, so New(8.5) constructs with 8.
                int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
                ByteDatas obj = new ByteDatas(arg0);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Calling New with no arguments, or with more than one, lands here.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ByteDatas.New");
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
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // Reads through the this indexer and through get_Item both use the same C# indexer.
            ByteData o = obj[arg0];
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _set_this(System.IntPtr L)
    {
        try
        {
            // Three slots are required: the collection, the index and the value to store.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // CheckObject insists that the value is a ByteData, so storing nil or another type
            // raises a Lua error before the indexer runs.
            ByteData arg1 = (ByteData)LuaInterface.ToLua.CheckObject(L, 3, typeof(ByteData));
            obj[arg0] = arg1;
            return 0;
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
            LuaInterface.LuaDLL.lua_pushvalue(L, 1);
            // Both accessors are bound, so the returned indexer supports reads and writes.
            LuaInterface.LuaDLL.tolua_bindthis(L, new LuaInterface.LuaCSFunction(_get_this), new LuaInterface.LuaCSFunction(_set_this));
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetBytes(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            byte[] o = obj.GetBytes();
            // The cast to System.Array makes Push use its array overload, so Lua receives the
            // byte[] as one array value.
            LuaInterface.ToLua.Push(L, (System.Array)o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SaveToBase64(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            // Nothing is pushed, so the Lua call yields no value.
            obj.SaveToBase64();
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SaveBytesToFile(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            // The path string is passed through unchanged, and any exception SaveBytesToFile
            // throws becomes a Lua error through the catch.
            obj.SaveBytesToFile(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int FromBytes(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
            // FromBytes yields a bool, which is pushed as a Lua boolean so scripts can branch on
            // it.
            bool o = obj.FromBytes(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int FromBase64(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            // Unlike FromBytes, nothing is pushed here, so Lua's only sign of failure is an
            // exception turned into a Lua error.
            obj.FromBase64(arg0);
            return 0;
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
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ByteData o = obj[arg0];
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_Item(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            ByteData arg1 = (ByteData)LuaInterface.ToLua.CheckObject(L, 3, typeof(ByteData));
            // This is the write path that .seti uses for list[i] = value.
            obj[arg0] = arg1;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetByteData(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // GetByteData is a separate member from the indexer, but its result is pushed the same
            // way as an indexer read.
            ByteData o = obj.GetByteData(arg0);
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int fillData(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteDatas obj = (ByteDatas)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteDatas));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // The int argument is truncated from the Lua number, so 3.2 passes 3.
            obj.fillData(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Length(System.IntPtr L)
    {
        object o = null;

        try
        {
            // ToObject does not check the type: a nil receiver leaves o null, and a receiver of
            // the wrong type fails the cast.
            o = LuaInterface.ToLua.ToObject(L, 1);
            ByteDatas obj = (ByteDatas)o;
            int ret = obj.Length;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            // A nil receiver gets a Lua-style message that names Length, which the null-reference
            // exception's own text would not.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Length on a nil value" : e.Message);
        }
    }
}
