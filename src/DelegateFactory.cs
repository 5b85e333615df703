using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Makes the C# delegates that the wraps hand on, each calling a Lua function with its arguments.
/// </summary>
public static class DelegateFactory
{
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        if (t == typeof(Action<LuaTable, bool>))
            return new Action<LuaTable, bool>((self, ok) => func.Call(self, ok));
        if (t == typeof(Action<AssetBundle, Dictionary<string, AssetBundle>>))
            return new Action<AssetBundle, Dictionary<string, AssetBundle>>((bundle, deps) => func.Call(bundle, deps));
        throw new ArgumentException("DelegateFactory has no delegate of type " + t.FullName);
    }
}
