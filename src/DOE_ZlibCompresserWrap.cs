/// <summary>
/// Exposes DOE.ZlibCompresser to Lua, registered under System.Object, with New taking no arguments.
/// Every other callback forwards to a static method, so Lua calls them with dot syntax and no
/// instance, as in ZlibCompresser.compressBytes(buf). Byte input is read with CheckByteBuffer and
/// byte output is sent back with Push. Streams cross as userdata objects, and strings are pushed
/// with lua_pushstring. Each callback checks its argument count first and converts any C# exception
/// into a Lua error.
/// </summary>
public class DOE_ZlibCompresserWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DOE.ZlibCompresser), typeof(System.Object));
		L.RegFunction("CopyStream", CopyStream);
		L.RegFunction("compressBytes", compressBytes);
		L.RegFunction("deCompressBytes", deCompressBytes);
		L.RegFunction("compressStream", compressStream);
		L.RegFunction("deCompressStream", deCompressStream);
		L.RegFunction("DeflateDecompress", DeflateDecompress);
		L.RegFunction("table2String", table2String);
		L.RegFunction("New", _CreateDOE_ZlibCompresser);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDOE_ZlibCompresser(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// New accepts no arguments, so ZlibCompresser.New(x) with any argument raises the ctor
			// error below.
			if (count == 0)
			{
				DOE.ZlibCompresser obj = new DOE.ZlibCompresser();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DOE.ZlibCompresser.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CopyStream(System.IntPtr L)
	{
		try
		{
			// Both arguments must be userdata wrapping System.IO.Stream. A Lua string or table
			// fails CheckObject and raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.IO.Stream arg0 = (System.IO.Stream)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.Stream));
			System.IO.Stream arg1 = (System.IO.Stream)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.IO.Stream));
			DOE.ZlibCompresser.CopyStream(arg0, arg1);
			// Returns 0 because copying produces no Lua value.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int compressBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckByteBuffer reads the Lua argument as a byte array and raises a Lua error if it
			// cannot.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 1);
			byte[] o = DOE.ZlibCompresser.compressBytes(arg0);
			// The byte[] overload of Push hands the resulting array back to Lua as the single
			// result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int deCompressBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 1);
			byte[] o = DOE.ZlibCompresser.deCompressBytes(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int compressStream(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.Stream arg0 = (System.IO.Stream)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.Stream));
			System.IO.Stream o = DOE.ZlibCompresser.compressStream(arg0);
			// The returned stream stays a C# object inside Lua, so it can be passed back to
			// CopyStream or deCompressStream.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int deCompressStream(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.Stream arg0 = (System.IO.Stream)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.Stream));
			System.IO.Stream o = DOE.ZlibCompresser.deCompressStream(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DeflateDecompress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 1);
			string o = DOE.ZlibCompresser.DeflateDecompress(arg0);
			// Unlike deCompressBytes, this result is a C# string and reaches Lua as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int table2String(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaInterface.LuaTable arg0 = LuaInterface.ToLua.CheckLuaTable(L, 1);
			// luaL_checknumber reads a Lua number, and the cast truncates toward zero, so 2.9
			// becomes 2. A non-number argument raises a Lua error.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string o = DOE.ZlibCompresser.table2String(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			// The exception becomes a Lua error, so a failure inside ZlibCompresser reaches the
			// Lua caller like any other script error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
