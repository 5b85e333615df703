/// <summary>
/// Exposes TieldCells to Lua scripts through ToLua. Register declares the class, binds each
/// Lua-visible name to a static callback, and pairs getters and setters for four float properties.
/// Each callback reads its arguments from the Lua stack, with the instance at index 1 for instance
/// members. It then calls the matching TieldCells member, pushes the results, and returns how many
/// values it pushed. Members with out or ref parameters give Lua two values: the bool result first,
/// then the filled value. Every callback passes any exception to toluaL_exception instead of
/// letting it cross into native code.
/// </summary>
public class TieldCellsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class with System.Object as its base; every RegFunction and RegVar call must
		// sit between this and EndClass, or the name is not attached to the class table.
		L.BeginClass(typeof(TieldCells), typeof(System.Object));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("newCellLayer", new LuaInterface.LuaCSFunction(newCellLayer));
		L.RegFunction("GetBoxListWithIndex", new LuaInterface.LuaCSFunction(GetBoxListWithIndex));
		L.RegFunction("GetBoxListWithIndexs", new LuaInterface.LuaCSFunction(GetBoxListWithIndexs));
		L.RegFunction("removeAll", new LuaInterface.LuaCSFunction(removeAll));
		L.RegFunction("unregisterBox", new LuaInterface.LuaCSFunction(unregisterBox));
		L.RegFunction("registerBox", new LuaInterface.LuaCSFunction(registerBox));
		L.RegFunction("GetCellNumWithMapPoint", new LuaInterface.LuaCSFunction(GetCellNumWithMapPoint));
		L.RegFunction("GetCellIndexWithNum", new LuaInterface.LuaCSFunction(GetCellIndexWithNum));
		L.RegFunction("GetCellIndexWithMapPoint", new LuaInterface.LuaCSFunction(GetCellIndexWithMapPoint));
		L.RegFunction("GetMapPointWithIndex", new LuaInterface.LuaCSFunction(GetMapPointWithIndex));
		L.RegFunction("GetMapPointWithNum", new LuaInterface.LuaCSFunction(GetMapPointWithNum));
		L.RegFunction("GetNumWithIndex", new LuaInterface.LuaCSFunction(GetNumWithIndex));
		L.RegFunction("GetCellsList", new LuaInterface.LuaCSFunction(GetCellsList));
		L.RegFunction("GetCellsDict", new LuaInterface.LuaCSFunction(GetCellsDict));
		// Lua builds instances with TieldCells.New(), which routes to _CreateTieldCells rather
		// than to a method named New.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTieldCells));
		// __tostring uses ToLua's generic op_ToString, so tostring(obj) in Lua goes through the
		// object's own ToString.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar lets Lua read and assign totalWidth like a field, with each access running
		// get_totalWidth or set_totalWidth.
		L.RegVar("totalWidth", new LuaInterface.LuaCSFunction(get_totalWidth), new LuaInterface.LuaCSFunction(set_totalWidth));
		L.RegVar("totalHeight", new LuaInterface.LuaCSFunction(get_totalHeight), new LuaInterface.LuaCSFunction(set_totalHeight));
		L.RegVar("cellWidth", new LuaInterface.LuaCSFunction(get_cellWidth), new LuaInterface.LuaCSFunction(set_cellWidth));
		L.RegVar("cellHeight", new LuaInterface.LuaCSFunction(get_cellHeight), new LuaInterface.LuaCSFunction(set_cellHeight));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTieldCells(System.IntPtr L)
	{
		try
		{
			// New is called without a self argument, so the stack depth equals the number of
			// constructor arguments.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound; New(anything) falls to luaL_throw with
			// a message naming TieldCells.New.
			if (count == 0)
			{
				TieldCells obj = new TieldCells();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TieldCells.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// The count of 5 covers the instance plus four numeric arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			// luaL_checknumber returns a double, and the cast truncates toward zero: 3.9 becomes 3
			// and -1.5 becomes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.Init(arg0, arg1, arg2, arg3);
			// Returns 0 because Init's result is not pushed, so Lua receives nothing.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int newCellLayer(System.IntPtr L)
	{
		try
		{
			// Takes only the instance; any extra argument fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			obj.newCellLayer();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetBoxListWithIndex(System.IntPtr L)
	{
		try
		{
			// Three slots: the instance and two integers, truncated as in Init.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Collections.Generic.List<TieldCells.Box> o = obj.GetBoxListWithIndex(arg0, arg1);
			// The list reaches Lua as a C# object reference, not converted into a Lua table, so
			// Lua indexes it through its C# members.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetBoxListWithIndexs(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			// The second argument must already be a List<int> object; CheckObject rejects other
			// types, including a plain Lua table.
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Collections.Generic.List<TieldCells.Box> o = obj.GetBoxListWithIndexs(arg0, arg1);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int removeAll(System.IntPtr L)
	{
		try
		{
			// Takes only the instance, like newCellLayer.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			obj.removeAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int unregisterBox(System.IntPtr L)
	{
		try
		{
			// Two integer arguments after the instance, both truncated toward zero.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.unregisterBox(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int registerBox(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			// Both positions are read with ToVector2, which converts the Lua Vector2 value at that
			// stack index.
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			UnityEngine.Vector2 arg1 = LuaInterface.ToLua.ToVector2(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			// The Box returned by registerBox is pushed back so Lua can hold it.
			TieldCells.Box o = obj.registerBox(arg0, arg1, arg2);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCellNumWithMapPoint(System.IntPtr L)
	{
		try
		{
			// The count demands three values, but only index 2 is read; Lua must pass a third
			// placeholder, which is ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			// A ref argument must be initialized, so it starts as the zero vector; the callee may
			// overwrite it.
			UnityEngine.Vector2 arg1 = new UnityEngine.Vector2();
			bool o = obj.GetCellNumWithMapPoint(arg0, ref arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			LuaInterface.ToLua.Push(L, arg1);
			// Two results: the bool from the call, then the vector as the callee left it.
			return 2;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCellIndexWithNum(System.IntPtr L)
	{
		try
		{
			// Three values are required here as well, but the third is never read; it only fills
			// the slot of the out parameter.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			int arg1;
			bool o = obj.GetCellIndexWithNum(arg0, out arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// The integer is pushed whether the call returned true or false, so Lua should check
			// the bool first.
			LuaInterface.LuaDLL.lua_pushinteger(L, arg1);
			return 2;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCellIndexWithMapPoint(System.IntPtr L)
	{
		try
		{
			// Same layout as GetCellIndexWithNum: instance, a Vector2, and an unread placeholder
			// for the out integer.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			int arg1;
			bool o = obj.GetCellIndexWithMapPoint(arg0, out arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			LuaInterface.LuaDLL.lua_pushinteger(L, arg1);
			return 2;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMapPointWithIndex(System.IntPtr L)
	{
		try
		{
			// Takes the instance and one integer index.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Vector2 o = obj.GetMapPointWithIndex(arg0);
			// Push sends the Vector2 as a Lua vector value rather than as an object reference.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMapPointWithNum(System.IntPtr L)
	{
		try
		{
			// Takes the instance and one Vector2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			UnityEngine.Vector2 o = obj.GetMapPointWithNum(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNumWithIndex(System.IntPtr L)
	{
		try
		{
			// Takes the instance and one integer, truncated toward zero.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Vector2 o = obj.GetNumWithIndex(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCellsList(System.IntPtr L)
	{
		try
		{
			// Four values are required, but only indices 2 and 3 are read; the fourth is a
			// placeholder for the out set.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			UnityEngine.Vector2 arg1 = LuaInterface.ToLua.ToVector2(L, 3);
			// An out variable needs no initial value; the null here is replaced by whatever
			// GetCellsList assigns.
			System.Collections.Generic.HashSet<int> arg2 = null;
			bool o = obj.GetCellsList(arg0, arg1, out arg2);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// The set is pushed as an object reference after the bool, giving Lua two results.
			LuaInterface.ToLua.PushObject(L, arg2);
			return 2;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCellsDict(System.IntPtr L)
	{
		try
		{
			// Same layout as GetCellsList, with the fourth slot standing in for the out
			// dictionary.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			TieldCells obj = (TieldCells)LuaInterface.ToLua.CheckObject(L, 1, typeof(TieldCells));
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			UnityEngine.Vector2 arg1 = LuaInterface.ToLua.ToVector2(L, 3);
			System.Collections.Generic.Dictionary<int, int> arg2 = null;
			bool o = obj.GetCellsDict(arg0, arg1, out arg2);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// The dictionary goes to Lua as an object reference, not a table.
			LuaInterface.ToLua.PushObject(L, arg2);
			return 2;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_totalWidth(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell whether the instance was ever read.
		object o = null;

		try
		{
			// ToObject does no type check; a wrong type fails the cast below and is reported
			// through e.Message, since o is then non-null.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			float ret = obj.totalWidth;
			// The float is widened to a Lua number without loss.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// With a nil self, o stays null, the cast yields null, and the field access throws;
			// the catch turns that into a message naming the field.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalWidth on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_totalHeight(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern as get_totalWidth: untyped fetch, cast, then read.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			float ret = obj.totalHeight;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil self gives a message naming totalHeight; any other failure keeps the
			// exception's message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalHeight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cellWidth(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern as get_totalWidth.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			float ret = obj.cellWidth;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellWidth on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cellHeight(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern as get_totalWidth.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			float ret = obj.cellHeight;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellHeight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_totalWidth(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The instance is fetched before the value, so a nil self is reported even when the
			// value is also bad.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			// The double is narrowed to float, so fractions are kept with reduced precision,
			// unlike the integer truncation in the method callbacks.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.totalWidth = arg0;
			// Returns 0 because an assignment gives Lua no value.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalWidth on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_totalHeight(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern as set_totalWidth.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.totalHeight = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalHeight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cellWidth(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern as set_totalWidth.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cellWidth = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellWidth on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cellHeight(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same pattern as set_totalWidth.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TieldCells obj = (TieldCells)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cellHeight = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// A nil self gives a message naming cellHeight; other failures, such as a non-number
			// value, keep their own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellHeight on a nil value" : e.Message);
		}
	}
}
