/// <summary>
/// Exposes AssetsCache to Lua. Register declares the Lua class with MonoBehaviour as its base type
/// and maps each Lua-visible name to one static callback, and Lua invokes those callbacks. Each
/// callback reads the instance from stack index 1 and its parameters after it, checks their count
/// and types, forwards the call to the matching AssetsCache member, pushes any result and returns
/// how many values it pushed. Register has to run on the LuaState before Lua code uses these names.
/// Any exception becomes a Lua error instead of unwinding through the native caller.
/// </summary>
public class AssetsCacheWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // Every registration has to sit between BeginClass and EndClass; the second argument makes
        // MonoBehaviour the base type of the Lua class.
        L.BeginClass(typeof(AssetsCache), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("CacheAsset", new LuaInterface.LuaCSFunction(CacheAsset));
        L.RegFunction("CacheAssets", new LuaInterface.LuaCSFunction(CacheAssets));
        L.RegFunction("GetAsset", new LuaInterface.LuaCSFunction(GetAsset));
        L.RegFunction("GetAssets", new LuaInterface.LuaCSFunction(GetAssets));
        L.RegFunction("CacheBundle", new LuaInterface.LuaCSFunction(CacheBundle));
        L.RegFunction("isBundleLoaded", new LuaInterface.LuaCSFunction(isBundleLoaded));
        // Binding __eq makes Lua's == on two wrapped objects call op_Equality instead of comparing
        // userdata identity.
        L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        L.EndClass();
    }

    /// <summary>
    /// The attribute marks the static method as a callback that native Lua calls directly, which
    /// ahead-of-time compiled platforms require; every callback in these files carries it.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int CacheAsset(System.IntPtr L)
    {
        try
        {
            // Exactly three stack slots are required: the instance, the key string and the asset.
            // Any other count raises a Lua error before the cache is touched.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            AssetsCache obj = (AssetsCache)LuaInterface.ToLua.CheckObject(L, 1, typeof(AssetsCache));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            UnityEngine.Object arg1 = LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Object));
            obj.CacheAsset(arg0, arg1);
            // Returning 0 tells Lua that the call yields no values.
            return 0;
        }
        catch (System.Exception e)
        {
            // Failed argument checks and exceptions thrown by AssetsCache itself are both turned
            // into a Lua error here.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int CacheAssets(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            AssetsCache obj = (AssetsCache)LuaInterface.ToLua.CheckObject(L, 1, typeof(AssetsCache));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            // CheckObjectArray converts argument 3 into a UnityEngine.Object[] and raises a Lua
            // error if it cannot.
            UnityEngine.Object[] arg1 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.Object>(L, 3);
            obj.CacheAssets(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetAsset(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            AssetsCache obj = (AssetsCache)LuaInterface.ToLua.CheckObject(L, 1, typeof(AssetsCache));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            UnityEngine.Object o = obj.GetAsset(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetAssets(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            AssetsCache obj = (AssetsCache)LuaInterface.ToLua.CheckObject(L, 1, typeof(AssetsCache));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            UnityEngine.Object[] o = obj.GetAssets(arg0);
            // The cast to System.Array selects the array overload of Push, so Lua receives the
            // whole array as one value.
            LuaInterface.ToLua.Push(L, (System.Array)o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int CacheBundle(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            AssetsCache obj = (AssetsCache)LuaInterface.ToLua.CheckObject(L, 1, typeof(AssetsCache));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            // CheckUnityObject is asked for AssetBundle specifically, so an argument that is not a
            // bundle fails here; the cast only narrows the static type.
            UnityEngine.AssetBundle arg1 = (UnityEngine.AssetBundle)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.AssetBundle));
            obj.CacheBundle(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int isBundleLoaded(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            AssetsCache obj = (AssetsCache)LuaInterface.ToLua.CheckObject(L, 1, typeof(AssetsCache));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            bool o = obj.isBundleLoaded(arg0);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // ToObject is used instead of CheckObject, so any argument is accepted. A nil becomes
            // null, and a value that is not a UnityEngine.Object makes the cast throw, which the
            // catch turns into a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // This uses UnityEngine.Object's overloaded ==, so an object that Unity has destroyed
            // compares equal to null, not only an identical reference.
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
