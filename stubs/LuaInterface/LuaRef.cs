// Stands in for the ToLua runtime over KeraLua (real Lua 5.4): Lua functions and tables held from C# by
// a registry reference; calls convert C# values to Lua and back, and a Lua error becomes a LuaException.
using System;
using KeraLua;

namespace LuaInterface
{
    public abstract class LuaRef : IDisposable
    {
        internal readonly LuaState state;
        internal int reference;

        internal LuaRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        /// <summary>o if it is a T; another reference is released.</summary>
        internal static T As<T>(object o) where T : LuaRef
        {
            if (!(o is T) && o is LuaRef r) r.Dispose();
            return o as T;
        }

        public void Dispose()
        {
            if (reference > 0 && state.lua != null) state.lua.Unref(LuaRegistry.Index, reference);
            reference = 0;
        }
    }

    public class LuaFunction : LuaRef
    {
        int top = -1;

        internal LuaFunction(LuaState state, int reference) : base(state, reference) { }

        /// <summary>Calls the function: arguments go to Lua as ToLua.Push sends them; results come back as
        /// ToLua.ToObject reads them (numbers as double, tables as LuaTable, userdata as the C# object).</summary>
        public object[] Call(params object[] args)
        {
            BeginPCall();
            if (args != null) foreach (object a in args) Push(a);
            try { return state.PCall(state.lua, top, args == null ? 0 : args.Length); }
            finally { top = -1; }
        }

        public void BeginPCall()
        {
            top = state.lua.GetTop();
            state.PushVar(state.lua, this);
        }

        public void Push(object o) { state.PushVar(state.lua, o); }

        public void PCall()
        {
            Lua l = state.lua;
            state.PCall(l, top, l.GetTop() - top - 1);
        }

        public void EndPCall()
        {
            if (top >= 0 && state.lua != null) state.lua.SetTop(top);
            top = -1;
        }
    }

    public class LuaTable : LuaRef
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference) { }

        /// <summary>t[key] as Lua reads it (metamethods included), converted as ToLua.ToObject does.</summary>
        public object this[string key] { get { return state.CallHelper("get", this, key)[0]; } }

        /// <summary>t[index], an array entry, read as the string indexer reads.</summary>
        public object this[int key] { get { return state.CallHelper("get", this, key)[0]; } }

        /// <summary>t[name] if it is a function, else null.</summary>
        public LuaFunction GetLuaFunction(string name) { return As<LuaFunction>(this[name]); }

        public LuaTable GetMetaTable() { return As<LuaTable>(state.CallHelper("meta", this)[0]); }

        /// <summary>As Lua's tostring gives it, "table: 0x..."; the same for every reference to one table.</summary>
        public override string ToString()
        {
            Lua l = state.lua;
            state.PushVar(l, this);
            long p = l.ToPointer(-1);
            l.Pop(1);
            return "table: 0x" + p.ToString("x");
        }
    }
}
