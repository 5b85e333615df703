/// <summary>
/// Binds ByteData to Lua as a plain object with a two-argument constructor and a set of instance
/// methods. Each callback checks the stack, converts Lua numbers to int by truncation and Lua
/// buffers to byte[], calls the ByteData member and returns how many values it pushed. Set and
/// Value are overloaded in C#, so their callbacks pick an overload by argument count and types
/// before reading anything; the other methods demand an exact count. A script creates an object
/// with New and then passes it as argument 1 to every method.
/// </summary>
public class ByteDataWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(ByteData), typeof(System.Object), null);
        L.RegFunction("SetBytes", new LuaInterface.LuaCSFunction(SetBytes));
        L.RegFunction("SetIndex", new LuaInterface.LuaCSFunction(SetIndex));
        L.RegFunction("Test", new LuaInterface.LuaCSFunction(Test));
        L.RegFunction("And", new LuaInterface.LuaCSFunction(And));
        L.RegFunction("Or", new LuaInterface.LuaCSFunction(Or));
        L.RegFunction("Set", new LuaInterface.LuaCSFunction(Set));
        L.RegFunction("Value", new LuaInterface.LuaCSFunction(Value));
        // Registering the constructor under New lets Lua write ByteData.New(bytes, n).
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateByteData));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateByteData(System.IntPtr L)
    {
        try
        {
            // lua_gettop gives the number of arguments on the stack, and that number decides
            // whether the constructor call matches.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 2)
            {
                // CheckByteBuffer turns argument 1 into a byte[] and raises a Lua error if it
                // cannot.
                byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 1);
                // The int cast truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
                int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
                ByteData obj = new ByteData(arg0, arg1);
                // PushObject wraps the new ByteData as userdata, so later calls can pass it back
                // as argument 1.
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Any count other than 2, including zero, ends here with a Lua error that names
                // ByteData.New.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ByteData.New");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetBytes(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteData obj = (ByteData)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteData));
            byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
            obj.SetBytes(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetIndex(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteData obj = (ByteData)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteData));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.SetIndex(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Test(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteData obj = (ByteData)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteData));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // Test returns a bool, which is pushed as a Lua boolean rather than a number.
            bool o = obj.Test(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int And(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteData obj = (ByteData)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteData));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.And(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Or(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ByteData obj = (ByteData)LuaInterface.ToLua.CheckObject(L, 1, typeof(ByteData));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.Or(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Set(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // CheckTypes only inspects the values from index 1 onward and does not raise, so a
            // mismatch falls through to the next overload. For example, Set(obj, 5) takes this
            // branch and Set(obj, 1, 2, 3) takes the next.
            if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ByteData), typeof(int)))
            {
                // The types were already verified, so the unchecked reads ToObject and
                // lua_tonumber are used.
                ByteData obj = (ByteData)LuaInterface.ToLua.ToObject(L, 1);
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                obj.Set(arg0);
                return 0;
            }
            else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ByteData), typeof(int), typeof(int), typeof(int)))
            {
                // Four slots mean the object plus three ints, which are routed to the
                // three-parameter Set overload.
                ByteData obj = (ByteData)LuaInterface.ToLua.ToObject(L, 1);
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
                int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
                obj.Set(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                // Counts other than 2 or 4, or a right count with a wrong type such as a string in
                // place of an int, end in this Lua error.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ByteData.Set");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Value(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ByteData)))
            {
                ByteData obj = (ByteData)LuaInterface.ToLua.ToObject(L, 1);
                int o = obj.Value();
                // The int result goes out through lua_pushinteger, so Lua sees an integer.
                LuaInterface.LuaDLL.lua_pushinteger(L, o);
                return 1;
            }
            else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ByteData), typeof(int), typeof(int)))
            {
                // With three slots, the object is followed by two ints that go to the
                // two-parameter Value overload; a call with only the object took the branch above.
                ByteData obj = (ByteData)LuaInterface.ToLua.ToObject(L, 1);
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
                int o = obj.Value(arg0, arg1);
                LuaInterface.LuaDLL.lua_pushinteger(L, o);
                return 1;
            }
            else
            {
                // An unmatched count, such as two arguments, raises this error instead of guessing
                // an overload.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ByteData.Value");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
