/// <summary>
/// Exposes DOE.QueueVO to Lua as an instance class. New builds an object from no arguments;
/// InitQueue and AddProgress are called on it with colon syntax; progress and all are integer
/// members that Lua can both read and assign. Each instance callback takes its receiver from stack
/// index 1, so it acts on whichever QueueVO Lua passes in. The property accessors report a nil
/// receiver as an "attempt to index" error naming the property, and pass any other failure's
/// message through unchanged.
/// </summary>
public class DOE_QueueVOWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DOE.QueueVO), typeof(System.Object),null);
		L.RegFunction("InitQueue", InitQueue);
		L.RegFunction("AddProgress", AddProgress);
		L.RegFunction("New", _CreateDOE_QueueVO);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("progress", get_progress, set_progress);
		L.RegVar("all", get_all, set_all);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDOE_QueueVO(System.IntPtr L)
	{
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				DOE.QueueVO obj = new DOE.QueueVO();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.QueueVO.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitQueue(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject requires argument 1 to be a QueueVO: this is the receiver that
			// q:InitQueue(n) supplies.
			DOE.QueueVO obj = (DOE.QueueVO)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.QueueVO));
			// The Lua number is cast to Int32, which drops any fraction toward zero: 10.9 becomes
			// 10 and -2.5 becomes -2.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.InitQueue(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddProgress(System.IntPtr L)
	{
		try {
			// Only the receiver is counted, so q:AddProgress() takes no further arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DOE.QueueVO obj = (DOE.QueueVO)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.QueueVO));
			obj.AddProgress();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_progress(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver apart from other
		// failures.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A receiver of another type fails this cast, and Lua reports that exception's
			// message.
			DOE.QueueVO obj = (DOE.QueueVO)o;
			int ret = obj.progress;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// A null o means index 1 yielded no object, for example when progress is read through
			// a nil variable, and the error then names the property being indexed.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index progress on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_all(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.QueueVO obj = (DOE.QueueVO)o;
			int ret = obj.all;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index all on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_progress(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.QueueVO obj = (DOE.QueueVO)o;
			// Index 1 holds the QueueVO being written and index 2 the assigned value. The same
			// Int32 truncation as in InitQueue applies, so q.progress = 4.8 stores 4.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.progress = arg0;
            return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index progress on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_all(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.QueueVO obj = (DOE.QueueVO)o;
			// This uses the same conversion as set_progress, so q.all = 7.9 stores 7.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.all = arg0;
            return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index all on a nil value" : e.Message);
		}
	}
}
