/// <summary>
/// Exposes DOE.StreamingFileUtil to Lua as a class. It has a zero-argument constructor,
/// InitStreamPath with no arguments, several static path and existence functions that each take one
/// string, and two read/write path variables. Every function callback checks the argument count,
/// reads the string from stack index 1, calls the matching static member, and pushes a single
/// string or boolean result. The two variables each have a getter and a setter that access the C#
/// static members directly. Every failure is raised as a Lua error.
/// </summary>
public class DOE_StreamingFileUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered up to EndClass lands in this class's table, with System.Object as
		// its base type.
		L.BeginClass(typeof(DOE.StreamingFileUtil), typeof(System.Object),null);
		L.RegFunction("InitStreamPath", InitStreamPath);
		L.RegFunction("GetWWWStreamFilePath", GetWWWStreamFilePath);
		L.RegFunction("GetABPath", GetABPath);
		L.RegFunction("GetStreamPath", GetStreamPath);
		L.RegFunction("GetFileStreamFilePath", GetFileStreamFilePath);
		L.RegFunction("IsExistFile", IsExistFile);
		L.RegFunction("IsExist", IsExist);
		L.RegFunction("New", _CreateDOE_StreamingFileUtil);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Both variables are registered with setters, so Lua may replace either path string.
		L.RegVar("STREAMING_WWW_ASSETS_PATH", get_STREAMING_WWW_ASSETS_PATH, set_STREAMING_WWW_ASSETS_PATH);
		L.RegVar("STREAMING_FILE_ASSETS_PATH", get_STREAMING_FILE_ASSETS_PATH, set_STREAMING_FILE_ASSETS_PATH);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDOE_StreamingFileUtil(System.IntPtr L)
	{
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Only New() with no arguments constructs; any other count raises the ctor error.
			if (count == 0)
			{
				DOE.StreamingFileUtil obj = new DOE.StreamingFileUtil();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.StreamingFileUtil.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitStreamPath(System.IntPtr L)
	{
		try {
			// Any argument passed to InitStreamPath is rejected by the count check before the
			// static call runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			DOE.StreamingFileUtil.InitStreamPath();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetWWWStreamFilePath(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Argument 1 must be convertible to a string, and the result is pushed back as a
			// single string.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = DOE.StreamingFileUtil.GetWWWStreamFilePath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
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
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// This calls DOE.StreamingFileUtil.GetABPath, not the PersistentFileUtil member of the
			// same name; each class table keeps its own binding.
			System.String o = DOE.StreamingFileUtil.GetABPath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetStreamPath(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = DOE.StreamingFileUtil.GetStreamPath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFileStreamFilePath(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = DOE.StreamingFileUtil.GetFileStreamFilePath(arg0);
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
			// IsExistFile and IsExist are separate static members, and each wrapper pushes its own
			// bool result unchanged.
			System.Boolean o = DOE.StreamingFileUtil.IsExistFile(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsExist(System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Boolean o = DOE.StreamingFileUtil.IsExist(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_STREAMING_WWW_ASSETS_PATH(System.IntPtr L)
	{
		try
		{
			// The value is read at call time, so Lua gets what the static member holds at that
			// moment.
			LuaInterface.LuaDLL.lua_pushstring(L, DOE.StreamingFileUtil.STREAMING_WWW_ASSETS_PATH);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_STREAMING_FILE_ASSETS_PATH(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, DOE.StreamingFileUtil.STREAMING_FILE_ASSETS_PATH);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_STREAMING_WWW_ASSETS_PATH(System.IntPtr L)
	{
		try
		{
			// The new value comes from stack index 2; index 1 is not read.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			DOE.StreamingFileUtil.STREAMING_WWW_ASSETS_PATH = arg0;
            return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_STREAMING_FILE_ASSETS_PATH(System.IntPtr L)
	{
		try
		{
			// Same pattern as the WWW path setter: the string at index 2 replaces the static
			// member.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			DOE.StreamingFileUtil.STREAMING_FILE_ASSETS_PATH = arg0;
            return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
