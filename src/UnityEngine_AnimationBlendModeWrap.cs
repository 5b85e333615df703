/// <summary>
/// Exposes UnityEngine.AnimationBlendMode to Lua as an enum table whose Blend and Additive fields
/// are read through getters, plus an IntToEnum converter, all registered by Register between
/// BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_AnimationBlendModeWrap
{
    public UnityEngine_AnimationBlendModeWrap() {}

    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginEnum( typeof(UnityEngine.AnimationBlendMode) );
        // A null setter is passed, so only a getter is registered for each field.
        L.RegVar("Blend", get_Blend, null);
        L.RegVar("Additive", get_Additive, null);
        L.RegFunction( "IntToEnum", IntToEnum );
        L.EndEnum();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Blend(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.AnimationBlendMode.Blend);
		// Returning 1 tells Lua that one value was pushed.
		return 1;
	}

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Additive(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.AnimationBlendMode.Additive);
		return 1;
	}

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int IntToEnum(System.IntPtr L)
    {
        // The Lua number arrives as a double and the cast truncates it, so 1.9 becomes 1.
        int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
        UnityEngine.AnimationBlendMode o = (UnityEngine.AnimationBlendMode)arg0;
        LuaInterface.ToLua.Push(L, o);
        return 1;
    }
}
