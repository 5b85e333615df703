// Stands in for the ToLua runtime over KeraLua (real Lua 5.4): the stack calls the wraps make, the
// callback delegate and attributes, the Lua error as a C# exception, and the debug log.
using System;
using KeraLua;

namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
    }

    /// <summary>A C# function Lua calls: reads its arguments from the stack of L, returns how many results it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>Marks a member the binding generator leaves out.</summary>
    public class NoToLuaAttribute : Attribute { }

    /// <summary>A Lua error seen from C#; the message is Lua's, with its traceback.</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static class Debugger
    {
        public static void Log(string msg) { UnityEngine.Debug.Log(msg); }
    }

    public static class LuaDLL
    {
        static Lua Of(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return Of(L).GetTop(); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)Of(L).Type(idx); }
        public static double lua_tonumber(IntPtr L, int idx) { return Of(L).ToNumber(idx); }
        public static void lua_pushboolean(IntPtr L, bool b) { Of(L).PushBoolean(b); }
        public static void lua_pushinteger(IntPtr L, long n) { Of(L).PushInteger(n); }
        public static void lua_pushnumber(IntPtr L, double n) { Of(L).PushNumber(n); }
        public static void lua_pushstring(IntPtr L, string s) { LuaState.PushString(Of(L), s); }
        public static void lua_pushvalue(IntPtr L, int idx) { Of(L).PushCopy(idx); }
        public static void tolua_pushint64(IntPtr L, long n) { Of(L).PushInteger(n); }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            Lua l = Of(L);
            if (!l.IsNumber(idx)) throw ToLua.ArgError(l, idx, "number");
            return l.ToNumber(idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            Lua l = Of(L);
            if (l.Type(idx) != LuaType.Boolean) throw ToLua.ArgError(l, idx, "boolean");
            return l.ToBoolean(idx);
        }

        /// <summary>A Lua integer exactly; a float is truncated, a decimal string is parsed.</summary>
        public static long tolua_checkint64(IntPtr L, int idx)
        {
            Lua l = Of(L);
            long n;
            if (l.IsInteger(idx)) return l.ToInteger(idx);
            if (l.Type(idx) == LuaType.Number) return (long)l.ToNumber(idx);
            if (l.Type(idx) == LuaType.String && long.TryParse(LuaState.ToStr(l, idx), out n)) return n;
            throw ToLua.ArgError(l, idx, "int64");
        }

        /// <summary>Replaces the value on top with a proxy p where p[k] calls get(value, k) and p[k] = v calls set(value, k, v).</summary>
        public static void tolua_bindthis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        {
            LuaState.Get(L).BindThis(Of(L), get, set);
        }

        // Lua errors are never raised from C# (a long jump must not cross managed frames): the message is
        // kept and the Lua side of the running function raises it once the function has returned.
        public static int luaL_throw(IntPtr L, string msg)
        {
            LuaState.Get(L).pending = msg;
            return 0;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            LuaState.Get(L).pending = msg ?? e.Message;
            return 0;
        }
    }
}
