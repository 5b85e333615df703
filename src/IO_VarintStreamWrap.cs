/*
 * Exposes IO.VarintStream to Lua as a class derived from IO.ByteStream, so a script can create a
 * stream with New() and call its varint read and write methods. Register must run against a
 * LuaState before any of the static callbacks can be reached. Each callback checks the exact
 * argument count, reads self from stack slot 1, converts any Lua argument to the C# parameter
 * type, calls the stream and pushes any result. Each returns the number of values it left on the
 * Lua stack, and turns a C# exception into a Lua error through toluaL_exception instead of letting
 * it cross back into native code.
 */
using LuaInterface;

public class IO_VarintStreamWrap
{
	/// <summary>
	/// Only the names bound between BeginClass and EndClass are visible to scripts, so a method
	/// added to VarintStream stays unreachable from Lua until it is listed here.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(global::IO.VarintStream), typeof(global::IO.ByteStream));
		L.RegFunction("readVarint8", new LuaInterface.LuaCSFunction(readVarint8));
		L.RegFunction("writeVarint8", new LuaInterface.LuaCSFunction(writeVarint8));
		L.RegFunction("readVarint16", new LuaInterface.LuaCSFunction(readVarint16));
		L.RegFunction("writeVarint16", new LuaInterface.LuaCSFunction(writeVarint16));
		L.RegFunction("readVarint32", new LuaInterface.LuaCSFunction(readVarint32));
		L.RegFunction("writeVarint32", new LuaInterface.LuaCSFunction(writeVarint32));
		L.RegFunction("readVarint64", new LuaInterface.LuaCSFunction(readVarint64));
		L.RegFunction("writeVarint64", new LuaInterface.LuaCSFunction(writeVarint64));
		L.RegFunction("readVarintString", new LuaInterface.LuaCSFunction(readVarintString));
		L.RegFunction("writeVarintString", new LuaInterface.LuaCSFunction(writeVarintString));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateIO_VarintStream));
		// Makes tostring(stream) and print in Lua go through the shared ToLua.op_ToString helper.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a native callback so the Lua runtime can call it on ahead-of-time
	/// compiled platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateIO_VarintStream(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the no-argument form is supported: New() returns one stream, while New(x) or
			// any other argument count raises a Lua error naming the constructor.
			if (count == 0)
			{
				global::IO.VarintStream obj = new global::IO.VarintStream();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: IO.VarintStream.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts the exception into a Lua error so the script sees the message instead of
			// the exception unwinding through the native Lua call.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readVarint8(System.IntPtr L)
	{
		try
		{
			// Exactly one stack value, the stream itself, is allowed, so the call is
			// stream:readVarint8(); CheckObject raises a Lua error if slot 1 is not an
			// IO.VarintStream.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			sbyte o = obj.readVarint8();
			// The signed byte is widened to a Lua number, so a read of -1 reaches the script as
			// -1.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeVarint8(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			// luaL_checknumber raises a Lua error for a non-number; the double is then truncated
			// to byte, so 7.9 becomes 7.
			byte arg0 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.writeVarint8(arg0);
			// Returning 0 tells Lua the write produced no results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readVarint16(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			short o = obj.readVarint16();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeVarint16(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			// Same truncation as the 8-bit writer, narrowing to short: 300.5 is passed as 300.
			short arg0 = (short)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.writeVarint16(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readVarint32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			int o = obj.readVarint32();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeVarint32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			// The Lua number is truncated toward zero into int, so -2.5 is written as -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.writeVarint32(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readVarint64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			long o = obj.readVarint64();
			// Uses tolua's int64 push rather than lua_pushnumber, which would pass the value as a
			// double and could round magnitudes above 2^53.
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeVarint64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			// tolua_checkint64 reads slot 2 as a 64-bit integer, so the full long reaches
			// writeVarint64.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			obj.writeVarint64(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readVarintString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			string o = obj.readVarintString();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeVarintString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			global::IO.VarintStream obj = (global::IO.VarintStream)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::IO.VarintStream));
			// The string is fetched before the stream is touched, so a bad argument fails before
			// anything is written.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.writeVarintString(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
