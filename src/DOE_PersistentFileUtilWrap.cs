/// <summary>
/// Exposes DOE.PersistentFileUtil to Lua as a class table. Register opens the class, binds the
/// static methods, a zero-argument constructor, a string conversion and the read/write
/// PERSISTENT_ASSETS_PATH variable, then closes it. Every callback follows the same steps: check
/// the argument count and types on the Lua stack, convert them to .NET values, call the static
/// member, push any result, and return how many values were pushed. Any .NET exception is caught
/// and raised as a Lua error, so it does not unwind through native Lua frames. Register must run on
/// a LuaState before Lua code can use these names.
/// </summary>
public class DOE_PersistentFileUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket the registrations: every RegFunction and RegVar between
		// them goes into the table for DOE.PersistentFileUtil, with System.Object as its base
		// type.
		L.BeginClass(typeof(DOE.PersistentFileUtil), typeof(System.Object),null);
		L.RegFunction("InitPersistentPath", InitPersistentPath);
		L.RegFunction("GetABPath", GetABPath);
		L.RegFunction("GetABName", GetABName);
		L.RegFunction("GetPersistentFilePath", GetPersistentFilePath);
		L.RegFunction("IsExistFile", IsExistFile);
		L.RegFunction("DeleteFile", DeleteFile);
		L.RegFunction("ReadFile", ReadFile);
		L.RegFunction("WriteFile", WriteFile);
		// New maps to the constructor wrapper below, so Lua builds an instance with
		// DOE.PersistentFileUtil.New().
		L.RegFunction("New", _CreateDOE_PersistentFileUtil);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// A getter and a setter are both given, so Lua can read PERSISTENT_ASSETS_PATH and also
		// assign it, which replaces the static member on the C# side.
		L.RegVar("PERSISTENT_ASSETS_PATH", get_PERSISTENT_ASSETS_PATH, set_PERSISTENT_ASSETS_PATH);
		L.EndClass();
	}
	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer
	/// under ahead-of-time compilation; every callback in this class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDOE_PersistentFileUtil(System.IntPtr L)
	{
		try {
			// lua_gettop gives the number of arguments on the stack, and only a count of zero
			// constructs: New() returns one instance, while New(1) raises the ctor error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				DOE.PersistentFileUtil obj = new DOE.PersistentFileUtil();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one result, the pushed object, is on the stack.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.PersistentFileUtil.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitPersistentPath(System.IntPtr L)
	{
		try {
			// CheckArgsCount rejects any call that passes arguments, so InitPersistentPath() is
			// the only accepted form.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			DOE.PersistentFileUtil.InitPersistentPath();
			// Nothing is pushed, so Lua receives no results.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetABPath(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckString reads argument 1 as a string and raises a Lua error for types it does
			// not accept.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = DOE.PersistentFileUtil.GetABPath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetABName(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = DOE.PersistentFileUtil.GetABName(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPersistentFilePath(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = DOE.PersistentFileUtil.GetPersistentFilePath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsExistFile(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Boolean o = DOE.PersistentFileUtil.IsExistFile(arg0);
			// The .NET bool is pushed as a Lua boolean, so Lua can test it directly in an if.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DeleteFile(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			DOE.PersistentFileUtil.DeleteFile(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadFile(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checkboolean requires argument 2 to be a boolean; it is passed straight through
			// as ReadFile's second parameter.
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			System.String o = DOE.PersistentFileUtil.ReadFile(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteFile(System.IntPtr L)
	{
		try {
			// The count and types pick the WriteFile overload. The string/string pair is tested
			// first, so arguments that pass both checks are written through the text overload. Any
			// other count, or types neither check accepts, falls through to the error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				// ToString is used rather than CheckString because CheckTypes has already
				// confirmed both types.
				System.String arg0 = LuaInterface.ToLua.ToString(L, 1);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 2);
				DOE.PersistentFileUtil.WriteFile(arg0, arg1);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(byte[])))
			{
				System.String arg0 = LuaInterface.ToLua.ToString(L, 1);
				// CheckByteBuffer reads argument 2 as a byte array for the binary overload.
				byte[] arg1 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				DOE.PersistentFileUtil.WriteFile(arg0, arg1);
				return 0;
			}
			// Reached only when neither branch matched, for example WriteFile("a") with a single
			// argument.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DOE.PersistentFileUtil.WriteFile");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PERSISTENT_ASSETS_PATH(System.IntPtr L)
	{
		try
		{
			// The static member is read at call time, so Lua sees its current value, including any
			// assignment made through the setter below.
			LuaInterface.LuaDLL.lua_pushstring(L, DOE.PersistentFileUtil.PERSISTENT_ASSETS_PATH);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_PERSISTENT_ASSETS_PATH(System.IntPtr L)
	{
		try
		{
			// The new value is read from stack index 2; index 1 is not examined.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			DOE.PersistentFileUtil.PERSISTENT_ASSETS_PATH = arg0;
            return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
