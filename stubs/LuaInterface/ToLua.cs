// Stands in for the ToLua runtime over KeraLua (real Lua 5.4): reading the wraps' arguments from the Lua
// stack as C# values (a wrong one raises a Lua error naming what was expected) and pushing C# results.
using System;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        static Lua Of(IntPtr L) { return Lua.FromIntPtr(L); }

        internal static LuaException ArgError(Lua l, int idx, string expected)
        {
            object o = l.Type(idx) == LuaType.UserData ? LuaState.Get(l.Handle).ToVar(l, idx) : null;
            string got = o != null ? o.GetType().FullName : l.TypeName(l.Type(idx));
            return new LuaException("bad argument #" + idx + " (" + expected + " expected, got " + got + ")");
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = Of(L).GetTop();
            if (n != count) throw new LuaException("no overload for method takes '" + n + "' arguments");
        }

        public static object ToObject(IntPtr L, int idx) { return LuaState.Get(L).ToVar(Of(L), idx); }

        /// <summary>The argument as a t: nil is null; a number serves a numeric type or an enum (given back
        /// as a boxed int, as is an enum userdata); a string serves byte[]; a table {x,y[,z]} serves a vector.</summary>
        public static object CheckObject(IntPtr L, int idx, Type t)
        {
            Lua l = Of(L);
            LuaType lt = l.Type(idx);
            TypeCode tc = Type.GetTypeCode(t);
            if (lt <= LuaType.Nil && !t.IsValueType) return null;
            if (lt == LuaType.Number && tc >= TypeCode.SByte && tc <= TypeCode.Decimal)
                return t.IsEnum ? (int)l.ToNumber(idx) : Convert.ChangeType(l.IsInteger(idx) ? l.ToInteger(idx) : (object)l.ToNumber(idx), t);
            if (lt == LuaType.String && t == typeof(byte[])) return CheckByteBuffer(L, idx);
            if (lt == LuaType.Table && t == typeof(Vector2)) return ToVector2(L, idx);
            if (lt == LuaType.Table && t == typeof(Vector3)) { Vector2 v = ToVector2(L, idx); return new Vector3(v.x, v.y, Field(l, idx, "z")); }
            if (lt >= LuaType.Boolean)
            {
                object o = ToObject(L, idx);
                if (t.IsInstanceOfType(o)) return t.IsEnum ? Convert.ToInt32(o) : o;
            }
            throw ArgError(l, idx, t.FullName);
        }

        /// <summary>A Lua string (a number is turned into one); nil is null.</summary>
        public static string CheckString(IntPtr L, int idx)
        {
            Lua l = Of(L);
            if (l.Type(idx) <= LuaType.Nil) return null;
            string s = LuaState.ToStr(l, idx);
            if (s == null) throw ArgError(l, idx, "string");
            return s;
        }

        public static string ToString(IntPtr L, int idx) { return LuaState.ToStr(Of(L), idx); }

        public static UnityEngine.Object CheckUnityObject(IntPtr L, int idx, Type t) { return (UnityEngine.Object)CheckObject(L, idx, t); }

        /// <summary>An array userdata, or a Lua table read as a sequence 1..n; nil is null.</summary>
        public static T[] CheckObjectArray<T>(IntPtr L, int idx)
        {
            Lua l = Of(L);
            idx = l.AbsIndex(idx);
            if (l.Type(idx) == LuaType.Table)
            {
                T[] a = new T[l.RawLen(idx)];
                for (int i = 0; i < a.Length; i++)
                {
                    l.RawGetInteger(idx, i + 1);
                    a[i] = (T)CheckObject(L, -1, typeof(T));
                    l.Pop(1);
                }
                return a;
            }
            Array arr = (Array)CheckObject(L, idx, typeof(Array));
            if (arr == null || arr is T[]) return (T[])arr;
            T[] r = new T[arr.Length];
            Array.Copy(arr, r, r.Length);
            return r;
        }

        /// <summary>A Lua string as its raw bytes, or a byte[] userdata; nil is null.</summary>
        public static byte[] CheckByteBuffer(IntPtr L, int idx)
        {
            Lua l = Of(L);
            if (l.Type(idx) == LuaType.String) return l.ToBuffer(idx, false);
            return (byte[])CheckObject(L, idx, typeof(byte[]));
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx) { return (LuaFunction)CheckObject(L, idx, typeof(LuaFunction)); }

        public static LuaFunction ToLuaFunction(IntPtr L, int idx)
        {
            return Of(L).Type(idx) == LuaType.Function ? (LuaFunction)ToObject(L, idx) : null;
        }

        public static LuaTable CheckLuaTable(IntPtr L, int idx) { return (LuaTable)CheckObject(L, idx, typeof(LuaTable)); }

        /// <summary>A table {x=, y=} or a Vector2 userdata; anything else is (0, 0).</summary>
        public static Vector2 ToVector2(IntPtr L, int idx)
        {
            Lua l = Of(L);
            if (l.Type(idx) == LuaType.Table) return new Vector2(Field(l, idx, "x"), Field(l, idx, "y"));
            object o = l.Type(idx) == LuaType.UserData ? ToObject(L, idx) : null;
            return o is Vector2 v ? v : default(Vector2);
        }

        static float Field(Lua l, int idx, string key)
        {
            idx = l.AbsIndex(idx);
            LuaState.PushString(l, key);
            l.RawGet(idx);
            float f = (float)l.ToNumber(-1);
            l.Pop(1);
            return f;
        }

        /// <summary>Any C# value, converted as LuaFunction.Call converts its arguments.</summary>
        public static void Push(IntPtr L, object o) { LuaState.Get(L).PushVar(Of(L), o); }

        /// <summary>An array as userdata: a[i] (0-based, as in C#), a[i] = v, a.Length, #a.</summary>
        public static void Push(IntPtr L, Array a)
        {
            if (a == null) Of(L).PushNil(); else LuaState.Get(L).PushUserData(Of(L), a);
        }

        /// <summary>Bytes as a Lua string.</summary>
        public static void Push(IntPtr L, byte[] b) { Push(L, (object)b); }

        public static void PushObject(IntPtr L, object o) { Push(L, o); }

        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        /// <summary>Whether the Lua values from index begin on could be read as these types.</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            Lua l = Lua.FromIntPtr(L);
            for (int i = 0; i < types.Length; i++)
            {
                Type t = types[i];
                TypeCode tc = Type.GetTypeCode(t);
                bool any = t == typeof(object);
                switch (l.Type(begin + i))
                {
                    case LuaType.None:
                    case LuaType.Nil: if (t.IsValueType) return false; break;
                    case LuaType.Number: if (!any && (tc < TypeCode.SByte || tc > TypeCode.Decimal)) return false; break;
                    case LuaType.String: if (!any && t != typeof(string) && t != typeof(byte[])) return false; break;
                    case LuaType.Boolean: if (!any && t != typeof(bool)) return false; break;
                    case LuaType.Table: if (!t.IsAssignableFrom(typeof(LuaTable)) && t != typeof(Vector2) && t != typeof(Vector3)) return false; break;
                    case LuaType.Function: if (!t.IsAssignableFrom(typeof(LuaFunction)) && !typeof(Delegate).IsAssignableFrom(t)) return false; break;
                    case LuaType.UserData: if (!t.IsInstanceOfType(ToLua.ToObject(L, begin + i))) return false; break;
                    default: return false;
                }
            }
            return true;
        }
    }
}
