/// <summary>
/// Exposes HandlerEvent to Lua: Register binds a parameterless constructor as New and seven static
/// integer members as read/write variables. The getters push the current static value, and the
/// setters turn a Lua number into an int and store it. Because the members are static, a change
/// made from Lua is seen by all C# code that reads them. Each callback returns how many values it
/// pushed and turns exceptions into Lua errors.
/// </summary>
public class HandlerEventWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The base type is object, since HandlerEvent is not registered as a Unity component.
		L.BeginClass(typeof(HandlerEvent), typeof(object), null);
		// The Lua name New is mapped to the constructor callback, so scripts call
		// HandlerEvent.New().
		L.RegFunction("New", new LuaInterface.LuaCSFunction(HandlerEventWrap._CreateHandlerEvent));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// These variables are static members, so their getters and setters never read an instance
		// from the stack.
		L.RegVar("SCROLLVIEW_BEGIN_DRAG", new LuaInterface.LuaCSFunction(HandlerEventWrap.get_SCROLLVIEW_BEGIN_DRAG), new LuaInterface.LuaCSFunction(HandlerEventWrap.set_SCROLLVIEW_BEGIN_DRAG));
		L.RegVar("SCROLLVIEW_DROP", new LuaInterface.LuaCSFunction(HandlerEventWrap.get_SCROLLVIEW_DROP), new LuaInterface.LuaCSFunction(HandlerEventWrap.set_SCROLLVIEW_DROP));
		L.RegVar("SCROLLVIEW_SCROLLING", new LuaInterface.LuaCSFunction(HandlerEventWrap.get_SCROLLVIEW_SCROLLING), new LuaInterface.LuaCSFunction(HandlerEventWrap.set_SCROLLVIEW_SCROLLING));
		L.RegVar("SCROLLVIEW_END_DRAG", new LuaInterface.LuaCSFunction(HandlerEventWrap.get_SCROLLVIEW_END_DRAG), new LuaInterface.LuaCSFunction(HandlerEventWrap.set_SCROLLVIEW_END_DRAG));
		L.RegVar("TABLEVIEW_TOUCHED", new LuaInterface.LuaCSFunction(HandlerEventWrap.get_TABLEVIEW_TOUCHED), new LuaInterface.LuaCSFunction(HandlerEventWrap.set_TABLEVIEW_TOUCHED));
		L.RegVar("TABLEVIEW_CELLATINDEX", new LuaInterface.LuaCSFunction(HandlerEventWrap.get_TABLEVIEW_CELLATINDEX), new LuaInterface.LuaCSFunction(HandlerEventWrap.set_TABLEVIEW_CELLATINDEX));
		L.RegVar("TABLEVIEW_CELL_RECYCLE", new LuaInterface.LuaCSFunction(HandlerEventWrap.get_TABLEVIEW_CELL_RECYCLE), new LuaInterface.LuaCSFunction(HandlerEventWrap.set_TABLEVIEW_CELL_RECYCLE));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateHandlerEvent(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop returns how many arguments the script passed; HandlerEvent.New() gives 0.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				HandlerEvent o = new HandlerEvent();
				// PushObject wraps the new instance as the one value returned to Lua.
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Only the parameterless constructor is bound, so any argument is rejected; for
				// example, HandlerEvent.New(1) has a count of 1 and reaches this branch.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HandlerEvent.New");
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SCROLLVIEW_BEGIN_DRAG(System.IntPtr L)
	{
		int result;
		try
		{
			// The static value is read and pushed as a Lua integer, and stack slots are ignored.
			LuaInterface.LuaDLL.lua_pushinteger(L, HandlerEvent.SCROLLVIEW_BEGIN_DRAG);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SCROLLVIEW_DROP(System.IntPtr L)
	{
		int result;
		try
		{
			// Reads the current value, so a change made earlier through the matching setter shows
			// up here.
			LuaInterface.LuaDLL.lua_pushinteger(L, HandlerEvent.SCROLLVIEW_DROP);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SCROLLVIEW_SCROLLING(System.IntPtr L)
	{
		int result;
		try
		{
			// One integer result, matching the count of 1.
			LuaInterface.LuaDLL.lua_pushinteger(L, HandlerEvent.SCROLLVIEW_SCROLLING);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SCROLLVIEW_END_DRAG(System.IntPtr L)
	{
		int result;
		try
		{
			// Static read; no instance is involved.
			LuaInterface.LuaDLL.lua_pushinteger(L, HandlerEvent.SCROLLVIEW_END_DRAG);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TABLEVIEW_TOUCHED(System.IntPtr L)
	{
		int result;
		try
		{
			// The pushed integer is whatever the static member holds at call time.
			LuaInterface.LuaDLL.lua_pushinteger(L, HandlerEvent.TABLEVIEW_TOUCHED);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TABLEVIEW_CELLATINDEX(System.IntPtr L)
	{
		int result;
		try
		{
			// Same static read pattern as the other getters.
			LuaInterface.LuaDLL.lua_pushinteger(L, HandlerEvent.TABLEVIEW_CELLATINDEX);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TABLEVIEW_CELL_RECYCLE(System.IntPtr L)
	{
		int result;
		try
		{
			// The last of the seven getters, with the same single-integer result.
			LuaInterface.LuaDLL.lua_pushinteger(L, HandlerEvent.TABLEVIEW_CELL_RECYCLE);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SCROLLVIEW_BEGIN_DRAG(System.IntPtr L)
	{
		int result;
		try
		{
			// The assigned value is at slot 2. luaL_checknumber returns a double, and the cast to
			// int truncates toward zero: 3.9 becomes 3 and -1.5 becomes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// This writes a static member, so the new value applies everywhere it is read, not to
			// one HandlerEvent instance.
			HandlerEvent.SCROLLVIEW_BEGIN_DRAG = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SCROLLVIEW_DROP(System.IntPtr L)
	{
		int result;
		try
		{
			// Same number check and truncating cast as set_SCROLLVIEW_BEGIN_DRAG.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			HandlerEvent.SCROLLVIEW_DROP = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SCROLLVIEW_SCROLLING(System.IntPtr L)
	{
		int result;
		try
		{
			// A non-number at slot 2 fails luaL_checknumber before anything is written.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			HandlerEvent.SCROLLVIEW_SCROLLING = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SCROLLVIEW_END_DRAG(System.IntPtr L)
	{
		int result;
		try
		{
			// The fractional part is dropped before the value is stored.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			HandlerEvent.SCROLLVIEW_END_DRAG = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TABLEVIEW_TOUCHED(System.IntPtr L)
	{
		int result;
		try
		{
			// Stores the truncated int into the shared static member.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			HandlerEvent.TABLEVIEW_TOUCHED = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TABLEVIEW_CELLATINDEX(System.IntPtr L)
	{
		int result;
		try
		{
			// Same conversion as the other setters, with the value taken from slot 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			HandlerEvent.TABLEVIEW_CELLATINDEX = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TABLEVIEW_CELL_RECYCLE(System.IntPtr L)
	{
		int result;
		try
		{
			// Nothing is returned to Lua after the static member is updated.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			HandlerEvent.TABLEVIEW_CELL_RECYCLE = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
