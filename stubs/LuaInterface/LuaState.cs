// Stands in for the ToLua runtime over KeraLua (real Lua 5.4): one Lua state, the classes and enums the
// wraps register, and C# objects living in Lua as userdata that hold an id into this state's object table.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // The Lua half: every C# function is called through wrap(), which raises the error the C# side
        // left (first result false) or drops the leading true. A class table is also the metatable of its
        // instances; members are looked up along ".base", the nearest registered ancestor.
        const string Boot = @"
local log, cstype, loadsrc = ...
local rawget, rawset, type, error, tostring = rawget, rawset, type, error, tostring
local H = {meta = getmetatable, traceback = debug.traceback, ubox = setmetatable({}, {__mode = 'v'})}
local function chk(ok, ...) if ok then return ... end error((...), 0) end
function H.wrap(f) return function(...) return chk(f(...)) end end
log, cstype, loadsrc = H.wrap(log), H.wrap(cstype), H.wrap(loadsrc)
local function find(c, k, o)
  local n = c
  while n do
    local v = rawget(n, k)
    if v ~= nil then return v end
    local g = rawget(n, '.get')[k]
    if g then return g(o) end
    n = rawget(n, '.base')
  end
  if o == c then return nil end
  n = c
  while type(k) == 'number' and n do
    local gi = rawget(n, '.geti')
    if gi then return gi(o, k) end
    n = rawget(n, '.base')
  end
  error('field or property ' .. tostring(k) .. ' does not exist', 3)
end
local function put(c, k, v, o)
  local n = c
  while n do
    local s = rawget(n, '.set')[k]
    if s then return s(o, v) end
    if rawget(n, '.get')[k] then error('property ' .. tostring(k) .. ' is read-only', 3) end
    n = rawget(n, '.base')
  end
  if o == c then return rawset(c, k, v) end
  n = c
  while type(k) == 'number' and n do
    local si = rawget(n, '.seti')
    if si then return si(o, k, v) end
    n = rawget(n, '.base')
  end
  error('field or property ' .. tostring(k) .. ' does not exist', 3)
end
local S = {__index = function(c, k) return find(c, k, c) end, __newindex = function(c, k, v) put(c, k, v, c) end}
local function index(o, k) local v = find(getmetatable(o), k, o) return v end
local function newindex(o, k, v) put(getmetatable(o), k, v, o) end
function H.class(name)
  return setmetatable({['.get'] = {}, ['.set'] = {}, ['.name'] = name, __index = index, __newindex = newindex}, S)
end
function H.setpath(name, c)
  local t, last = _G, nil
  for p in name:gmatch('[^%.]+') do
    if last then
      local n = rawget(t, last)
      if n == nil then n = {} rawset(t, last, n) end
      t = n
    end
    last = p
  end
  local old = rawget(t, last)
  if type(old) == 'table' and old ~= c then
    for k, v in pairs(old) do if rawget(c, k) == nil then rawset(c, k, v) end end
  end
  rawset(t, last, c)
end
function H.getpath(name)
  local t = _G
  for p in name:gmatch('[^%.]+') do
    if type(t) ~= 'table' then return nil end
    t = t[p]
  end
  return t
end
function H.get(t, k) return t[k] end
function H.bindthis(o, get, set)
  return setmetatable({}, {__index = function(_, k) return get(o, k) end,
    __newindex = function(_, k, v) if not set then error('this is read-only', 2) end set(o, k, v) end})
end
function typeof(c) return cstype(type(c) == 'table' and rawget(c, '.name') or c) end
function print(...)
  local n, t = select('#', ...), {...}
  for i = 1, n do t[i] = tostring(t[i]) end
  log(table.concat(t, '\t', 1, n))
end
table.insert(package.searchers, 2, function(name)
  local file = name:gsub('%.', '/') .. '.lua'
  local src = loadsrc(file)
  if not src then return '\n\tno file ' .. file .. ' from the loader' end
  return assert(load(src, '@' .. file)), file
end)
return H
";
        const LuaRegistry Reg = LuaRegistry.Index;
        static readonly ConcurrentDictionary<IntPtr, LuaState> states = new ConcurrentDictionary<IntPtr, LuaState>();

        internal Lua lua;
        internal string pending;
        readonly int helpers, ubox, traceback;
        readonly List<object> objs = new List<object> { null };
        readonly Stack<int> freeIds = new Stack<int>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
        readonly Dictionary<Type, Type> bases = new Dictionary<Type, Type>();
        readonly Dictionary<string, Type> named = new Dictionary<string, Type>();
        readonly Dictionary<Type, int> metaOf = new Dictionary<Type, int>();
        readonly Dictionary<LuaCSFunction, int> wrapped = new Dictionary<LuaCSFunction, int>();
        readonly List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();
        int current;

        /// <summary>Gives the bytes of a script by its name, e.g. "App/Main.lua" (null if absent). DoFile and
        /// require ("x.y" is asked as "x/y.lua") read through it; unset, the name is read as a file path.</summary>
        public Func<string, byte[]> Loader { get; set; }

        public LuaState()
        {
            lua = new Lua();
            states[lua.Handle] = this;
            lua.LoadBuffer(Encoding.UTF8.GetBytes(Boot), "=LuaState");
            lua.PushCFunction(Trampoline(Log));
            lua.PushCFunction(Trampoline(TypeOf));
            lua.PushCFunction(Trampoline(LoadSource));
            if (lua.PCall(3, 1, 0) != LuaStatus.OK) throw new LuaException(ToStr(lua, -1));
            helpers = lua.Ref(Reg);
            ubox = RefHelper("ubox");
            traceback = RefHelper("traceback");
            BeginClass(typeof(object), null);
            EndClass();
            BeginClass(typeof(Array), typeof(object));
            RegFunction(".geti", ArrayGet);
            RegFunction(".seti", ArraySet);
            RegFunction("__len", ArrayLength);
            RegVar("Length", ArrayLength, null);
            EndClass();
        }

        /// <summary>The LuaState whose Lua state (or one of its coroutines) L is.</summary>
        public static LuaState Get(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaState s;
            states.TryGetValue((l.MainThread ?? l).Handle, out s);
            return s;
        }

        /// <summary>
        /// Start does nothing in this stub, because the constructor already runs the boot chunk and
        /// registers object and Array. In ToLua, Start is the call that finishes setting up the
        /// state after construction.
        /// </summary>
        public void Start() { }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return Run(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public object[] DoFile(string fileName)
        {
            byte[] code = ReadSource(fileName);
            if (code == null) throw new LuaException("cannot open " + fileName);
            return Run(code, "@" + fileName);
        }

        /// <summary>The function at a dotted global path such as "App.OnDestroy", or null.</summary>
        public LuaFunction GetFunction(string name) { return LuaRef.As<LuaFunction>(CallHelper("getpath", name)[0]); }

        public LuaTable GetTable(string name) { return LuaRef.As<LuaTable>(CallHelper("getpath", name)[0]); }

        public void Dispose()
        {
            if (lua == null) return;
            IntPtr handle = lua.Handle;
            lua.Close();
            states.TryRemove(handle, out _);
            lua = null;
        }

        // ---- registration, as the wraps and the binder call it ----

        public void BeginModule(string name) { }
        /// <summary>
        /// BeginModule above and EndModule do nothing in this stub, unlike ToLua, where they open
        /// and close the namespace table that the classes registered between them go into. Here
        /// BeginClass places each class table from its type's full name alone, so a module name
        /// passed in changes nothing.
        /// </summary>
        public void EndModule() { }

        /// <summary>Starts (or reopens) the class table of t, reached from Lua by t's full name with nested
        /// types under their outer type (name, if given, replaces the last part).</summary>
        public int BeginClass(Type t, Type baseType, string name = null)
        {
            if (!classes.TryGetValue(t, out current))
            {
                string path = t.FullName.Replace('+', '.');
                if (name != null) path = path.Substring(0, path.LastIndexOf('.') + 1) + name;
                PushHelper(lua, "class");
                PushString(lua, path);
                lua.Call(1, 1);
                SetFunction("__gc", Gc);
                SetFunction("__eq", Eq);
                SetFunction("__tostring", ToLua.op_ToString);
                PushHelper(lua, "setpath");
                PushString(lua, path);
                lua.PushCopy(-3);
                lua.Call(2, 0);
                classes[t] = current = lua.Ref(Reg);
                named[path] = t;
            }
            bases[t] = baseType;
            return current;
        }

        public void EndClass()
        {
            foreach (KeyValuePair<Type, int> c in classes)
            {
                lua.RawGetInteger(Reg, c.Value);
                PushString(lua, ".base");
                Type b = bases[c.Key] ?? c.Key.BaseType;
                while (b != null && !classes.ContainsKey(b)) b = b.BaseType;
                if (b == null) lua.PushNil(); else lua.RawGetInteger(Reg, classes[b]);
                lua.RawSet(-3);
                lua.Pop(1);
            }
            metaOf.Clear();
        }

        public int BeginEnum(Type t) { return BeginClass(t, null); }
        public void EndEnum() { EndClass(); }

        public void RegFunction(string name, LuaCSFunction f)
        {
            lua.RawGetInteger(Reg, current);
            SetFunction(name, f);
            lua.Pop(1);
        }

        /// <summary>A field or property: get(obj) pushes its value, set(obj, value) stores it; no set, read-only.</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            lua.RawGetInteger(Reg, current);
            PushString(lua, ".get");
            lua.RawGet(-2);
            SetFunction(name, get);
            if (set != null)
            {
                PushString(lua, ".set");
                lua.RawGet(-3);
                SetFunction(name, set);
                lua.Pop(1);
            }
            lua.Pop(2);
        }

        void SetFunction(string name, LuaCSFunction f)
        {
            PushString(lua, name);
            PushFunction(lua, f);
            lua.RawSet(-3);
        }

        // ---- calling ----

        KeraLua.LuaFunction Trampoline(LuaCSFunction f)
        {
            KeraLua.LuaFunction t = L =>
            {
                int n = 0;
                try { n = f(L); }
                catch (Exception e) { pending = e.Message; }
                Lua l = Lua.FromIntPtr(L);
                if (pending != null)
                {
                    string msg = pending;
                    pending = null;
                    l.SetTop(0);
                    l.PushBoolean(false);
                    PushString(l, msg);
                    return 2;
                }
                l.PushBoolean(true);
                l.Insert(-(n + 1));
                return n + 1;
            };
            keep.Add(t);
            return t;
        }

        /// <summary>Pushes f as a Lua function (one per delegate), raising as a Lua error what f reports.</summary>
        internal void PushFunction(Lua l, LuaCSFunction f)
        {
            int r;
            if (!wrapped.TryGetValue(f, out r))
            {
                PushHelper(l, "wrap");
                l.PushCFunction(Trampoline(f));
                l.Call(1, 1);
                wrapped[f] = r = l.Ref(Reg);
            }
            l.RawGetInteger(Reg, r);
        }

        internal void BindThis(Lua l, LuaCSFunction get, LuaCSFunction set)
        {
            PushHelper(l, "bindthis");
            l.Insert(-2);
            PushFunction(l, get);
            if (set == null) l.PushNil(); else PushFunction(l, set);
            l.Call(3, 1);
        }

        object[] Run(byte[] code, string chunkName)
        {
            int top = lua.GetTop();
            if (lua.LoadBuffer(code, chunkName) != LuaStatus.OK)
            {
                string msg = ToStr(lua, -1);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            return PCall(lua, top, 0);
        }

        /// <summary>Calls the function above top with nargs arguments; gives its results, a Lua error becomes a LuaException.</summary>
        internal object[] PCall(Lua l, int top, int nargs)
        {
            l.RawGetInteger(Reg, traceback);
            l.Insert(top + 1);
            if (l.PCall(nargs, -1, top + 1) != LuaStatus.OK)
            {
                string msg = ToStr(l, -1) ?? "(error object is not a string)";
                l.SetTop(top);
                throw new LuaException(msg);
            }
            object[] r = new object[l.GetTop() - top - 1];
            for (int i = 0; i < r.Length; i++) r[i] = ToVar(l, top + 2 + i);
            l.SetTop(top);
            return r;
        }

        internal object[] CallHelper(string name, params object[] args)
        {
            int top = lua.GetTop();
            PushHelper(lua, name);
            foreach (object a in args) PushVar(lua, a);
            return PCall(lua, top, args.Length);
        }

        void PushHelper(Lua l, string name)
        {
            l.RawGetInteger(Reg, helpers);
            PushString(l, name);
            l.RawGet(-2);
            l.Remove(-2);
        }

        int RefHelper(string name)
        {
            PushHelper(lua, name);
            return lua.Ref(Reg);
        }

        byte[] ReadSource(string fileName)
        {
            if (Loader != null) return Loader(fileName);
            return File.Exists(fileName) ? File.ReadAllBytes(fileName) : null;
        }

        // ---- values ----

        internal static void PushString(Lua l, string s)
        {
            if (s == null) l.PushNil(); else l.PushBuffer(Encoding.UTF8.GetBytes(s));
        }

        /// <summary>A Lua string (or number) as a string, else null; no metamethod runs.</summary>
        internal static string ToStr(Lua l, int idx)
        {
            LuaType t = l.Type(idx);
            if (t != LuaType.String && t != LuaType.Number) return null;
            return Encoding.UTF8.GetString(l.ToBuffer(idx, false));
        }

        /// <summary>A C# value into Lua: null, bool, numbers, strings, byte[] (as a string), Vector2/3 (as
        /// tables {x,y[,z]}), LuaFunction/LuaTable, a destroyed engine object as nil, anything else as userdata.</summary>
        internal void PushVar(Lua l, object o)
        {
            if (o == null || (o is UnityEngine.Object u && u == null)) { l.PushNil(); return; }
            if (o is LuaRef r) { l.RawGetInteger(Reg, r.reference); return; }
            if (o is string s) { PushString(l, s); return; }
            if (o is byte[] b) { l.PushBuffer(b); return; }
            if (o is bool f) { l.PushBoolean(f); return; }
            // In this stub a Vector2 or Vector3 reaches Lua as a plain table with x, y and, for
            // Vector3, z fields and no metatable. In ToLua such a vector carries the Lua-side
            // vector metatable, so vector methods and operators that scripts may call there fail
            // on these tables.
            if (o is UnityEngine.Vector2 v2) { PushVector(l, v2.x, v2.y); return; }
            if (o is UnityEngine.Vector3 v3) { PushVector(l, v3.x, v3.y, v3.z); return; }
            if (!(o is Enum))
            {
                TypeCode tc = Type.GetTypeCode(o.GetType());
                if (tc >= TypeCode.SByte && tc <= TypeCode.UInt64) { l.PushInteger(Convert.ToInt64(o)); return; }
                if (tc >= TypeCode.Single && tc <= TypeCode.Decimal) { l.PushNumber(Convert.ToDouble(o)); return; }
            }
            PushUserData(l, o);
        }

        static void PushVector(Lua l, params float[] xyz)
        {
            l.CreateTable(0, xyz.Length);
            for (int i = 0; i < xyz.Length; i++)
            {
                PushString(l, "xyz".Substring(i, 1));
                l.PushNumber(xyz[i]);
                l.RawSet(-3);
            }
        }

        /// <summary>o as userdata; the same object gives the same userdata while Lua holds it.</summary>
        internal void PushUserData(Lua l, object o)
        {
            int id;
            l.RawGetInteger(Reg, ubox);
            if (ids.TryGetValue(o, out id))
            {
                if (l.RawGetInteger(-1, id) == LuaType.UserData) { l.Remove(-2); return; }
                l.Pop(1);
            }
            id = freeIds.Count > 0 ? freeIds.Pop() : objs.Count;
            if (id == objs.Count) objs.Add(o); else objs[id] = o;
            ids[o] = id;
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
            l.RawGetInteger(Reg, MetaOf(o.GetType()));
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, id);
            l.Remove(-2);
        }

        int MetaOf(Type t)
        {
            int r;
            if (metaOf.TryGetValue(t, out r)) return r;
            Type b = t;
            while (!classes.ContainsKey(b)) b = b.BaseType ?? typeof(object);
            return metaOf[t] = classes[b];
        }

        /// <summary>A Lua value as C#: numbers as double, tables/functions as new references, our userdata
        /// as its object (other userdata as null).</summary>
        internal object ToVar(Lua l, int idx)
        {
            switch (l.Type(idx))
            {
                case LuaType.Boolean: return l.ToBoolean(idx);
                case LuaType.Number: return l.ToNumber(idx);
                case LuaType.String: return ToStr(l, idx);
                case LuaType.Table: l.PushCopy(idx); return new LuaTable(this, l.Ref(Reg));
                case LuaType.Function: l.PushCopy(idx); return new LuaFunction(this, l.Ref(Reg));
                case LuaType.LightUserData: return l.ToUserData(idx);
                case LuaType.UserData: return IdOf(l, idx) is int id ? objs[id] : null;
                default: return null;
            }
        }

        static int? IdOf(Lua l, int idx)
        {
            if (l.RawLen(idx) != sizeof(int) || !l.GetMetaTable(idx)) return null;
            PushString(l, ".name");
            bool ours = l.RawGet(-2) == LuaType.String;
            l.Pop(2);
            return ours ? Marshal.ReadInt32(l.ToUserData(idx)) : null;
        }

        // ---- built-in functions ----

        static int Gc(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaState s = Get(L);
            int id = Marshal.ReadInt32(l.ToUserData(1));
            object o = s.objs[id];
            int cur;
            if (o != null && s.ids.TryGetValue(o, out cur) && cur == id) s.ids.Remove(o);
            s.objs[id] = null;
            s.freeIds.Push(id);
            return 0;
        }

        static int Eq(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
            return 1;
        }

        static int Log(IntPtr L)
        {
            UnityEngine.Debug.Log(ToLua.ToString(L, 1));
            return 0;
        }

        static int LoadSource(IntPtr L)
        {
            byte[] code = Get(L).ReadSource(ToLua.ToString(L, 1));
            if (code == null) LuaDLL.lua_pushstring(L, null); else Lua.FromIntPtr(L).PushBuffer(code);
            return 1;
        }

        /// <summary>typeof(Class) or typeof("Full.Name") in Lua: the System.Type.</summary>
        static int TypeOf(IntPtr L)
        {
            string name = ToLua.ToString(L, 1);
            Type t = null;
            if (name != null && !Get(L).named.TryGetValue(name, out t))
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    if ((t = asm.GetType(name)) != null) break;
            ToLua.Push(L, t);
            return 1;
        }

        static int ArrayGet(IntPtr L)
        {
            Array a = (Array)ToLua.CheckObject(L, 1, typeof(Array));
            ToLua.Push(L, a.GetValue((int)LuaDLL.luaL_checknumber(L, 2)));
            return 1;
        }

        static int ArraySet(IntPtr L)
        {
            Array a = (Array)ToLua.CheckObject(L, 1, typeof(Array));
            a.SetValue(ToLua.CheckObject(L, 3, a.GetType().GetElementType()), (int)LuaDLL.luaL_checknumber(L, 2));
            return 0;
        }

        static int ArrayLength(IntPtr L)
        {
            LuaDLL.lua_pushinteger(L, ((Array)ToLua.CheckObject(L, 1, typeof(Array))).Length);
            return 1;
        }
    }
}
