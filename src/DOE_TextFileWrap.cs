/// <summary>
/// Exposes DOE.TextFile to Lua. New takes exactly one string and passes it to the constructor.
/// GetTextLine is an instance method that takes an integer. text, bytes and LineLength are
/// properties registered with getters only and read from the object at stack index 1. The getters
/// report a nil receiver as an "attempt to index" error naming the property, and pass other
/// exception messages through.
/// </summary>
public class DOE_TextFileWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DOE.TextFile), typeof(System.Object),null);
		L.RegFunction("GetTextLine", GetTextLine);
		L.RegFunction("New", _CreateDOE_TextFile);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("text", get_text, null);
		L.RegVar("bytes", get_bytes, null);
		L.RegVar("LineLength", get_LineLength, null);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDOE_TextFile(System.IntPtr L)
	{
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// The constructor needs exactly one argument: TextFile.New(s) builds an object, while
			// New() or New(a, b) raises the ctor error.
			if (count == 1)
			{
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				DOE.TextFile obj = new DOE.TextFile(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.TextFile.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetTextLine(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DOE.TextFile obj = (DOE.TextFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(DOE.TextFile));
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.String o = obj.GetTextLine(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_text(System.IntPtr L)
	{
		// o starts as null so the catch can tell a nil receiver apart from a failure that happens
		// after the object was read.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.TextFile obj = (DOE.TextFile)o;
			System.String ret = obj.text;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index text on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bytes(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.TextFile obj = (DOE.TextFile)o;
			byte[] ret = obj.bytes;
			// The byte array is pushed with ToLua.Push, which picks the Lua form for a byte[]; the
			// text getter uses lua_pushstring instead.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bytes on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LineLength(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DOE.TextFile obj = (DOE.TextFile)o;
			int ret = obj.LineLength;
			// LineLength is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LineLength on a nil value" : e.Message);
		}
	}
}
