/// <summary>
/// Exposes LotteryCardDragManager to Lua through the ToLua binding. Register declares the class
/// with MonoBehaviour as its base and binds each Lua-visible name to one of the static callbacks
/// below. Each callback reads its arguments from the Lua stack at L, calls or reads the matching C#
/// member, pushes any result, and returns how many values it pushed. Drag, MoveCardsLeft,
/// MoveCardsRight and isPress act on the object in stack slot 1. The other members are static on
/// LotteryCardDragManager, so all Lua code shares one value of each. Exceptions are caught and
/// turned into Lua errors by toluaL_exception rather than crossing back into native code.
/// </summary>
public class LotteryCardDragManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LotteryCardDragManager), typeof(UnityEngine.MonoBehaviour), null);
		// The registrations sit between BeginClass and EndClass so that each name attaches to this
		// class's Lua table.
		L.RegFunction("Drag", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.Drag));
		L.RegFunction("MoveCardsLeft", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.MoveCardsLeft));
		L.RegFunction("MoveCardsRight", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.MoveCardsRight));
		L.RegFunction("mcResetCardPosition", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.mcResetCardPosition));
		// Routes Lua's == operator for these objects to op_Equality, so comparison follows
		// UnityEngine.Object equality rather than raw reference identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter with a setter: reading the field in Lua runs the getter, and
		// assigning to it runs the setter.
		L.RegVar("isPress", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.get_isPress), new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.set_isPress));
		L.RegVar("curSelectCardIndex", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.get_curSelectCardIndex), new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.set_curSelectCardIndex));
		L.RegVar("mMaxSelectCardPackageIndex", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.get_mMaxSelectCardPackageIndex), new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.set_mMaxSelectCardPackageIndex));
		L.RegVar("DragEndCallLuaFunction", new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.get_DragEndCallLuaFunction), new LuaInterface.LuaCSFunction(LotteryCardDragManagerWrap.set_DragEndCallLuaFunction));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback invoked from native Lua code, which
	/// ahead-of-time compiled platforms need in order to call it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Drag(System.IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are expected, the object plus moveX, because a colon-syntax call such
			// as mgr:Drag(12.5) passes the object as argument 1.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LotteryCardDragManager lotteryCardDragManager = (LotteryCardDragManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LotteryCardDragManager));
			// luaL_checknumber raises a Lua error for a non-number and returns a double, which is
			// narrowed to float here.
			float moveX = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			lotteryCardDragManager.Drag(moveX);
			// Returning 0 tells Lua the call produced no return values.
			result = 0;
		}
		catch (System.Exception e)
		{
			// The return value of toluaL_exception is handed straight back to Lua in place of a
			// normal result count.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MoveCardsLeft(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LotteryCardDragManager lotteryCardDragManager = (LotteryCardDragManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LotteryCardDragManager));
			lotteryCardDragManager.MoveCardsLeft();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MoveCardsRight(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LotteryCardDragManager lotteryCardDragManager = (LotteryCardDragManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LotteryCardDragManager));
			lotteryCardDragManager.MoveCardsRight();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int mcResetCardPosition(System.IntPtr L)
	{
		int result;
		try
		{
			// Zero arguments are allowed because the method is static, so Lua must call it with
			// dot syntax; a colon-syntax call would pass one argument and fail this check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LotteryCardDragManager.mcResetCardPosition();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used rather than CheckObject, so either operand may be any value; a
			// non-UnityEngine.Object operand makes the cast throw, and the catch below reports it.
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's == operator also treats a destroyed object as equal to null.
			bool b = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isPress(System.IntPtr L)
	{
		// obj is declared outside the try so that the catch can tell a nil receiver apart from
		// other failures.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// When slot 1 holds nil, obj stays null, and reading isPress throws, which leads to
			// the nil-index message in the catch.
			LotteryCardDragManager lotteryCardDragManager = (LotteryCardDragManager)obj;
			bool isPress = lotteryCardDragManager.isPress;
			LuaInterface.LuaDLL.lua_pushboolean(L, isPress);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isPress on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_curSelectCardIndex(System.IntPtr L)
	{
		int result;
		try
		{
			// No object is read from the stack, because the field is static and every caller sees
			// the same value.
			LuaInterface.LuaDLL.lua_pushinteger(L, LotteryCardDragManager.curSelectCardIndex);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mMaxSelectCardPackageIndex(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, LotteryCardDragManager.mMaxSelectCardPackageIndex);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DragEndCallLuaFunction(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.Push(L, LotteryCardDragManager.DragEndCallLuaFunction);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isPress(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LotteryCardDragManager lotteryCardDragManager = (LotteryCardDragManager)obj;
			// Slot 2 holds the value being assigned; slot 1 is the object whose field changes. A
			// non-boolean raises a Lua error.
			bool isPress = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			lotteryCardDragManager.isPress = isPress;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isPress on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_curSelectCardIndex(System.IntPtr L)
	{
		int result;
		try
		{
			// For a static field, slot 1 is the class table and is ignored. The cast truncates
			// toward zero, so an assigned 2.7 is stored as 2.
			int curSelectCardIndex = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LotteryCardDragManager.curSelectCardIndex = curSelectCardIndex;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mMaxSelectCardPackageIndex(System.IntPtr L)
	{
		int result;
		try
		{
			int mMaxSelectCardPackageIndex = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LotteryCardDragManager.mMaxSelectCardPackageIndex = mMaxSelectCardPackageIndex;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DragEndCallLuaFunction(System.IntPtr L)
	{
		int result;
		try
		{
			// CheckLuaFunction raises a Lua error when slot 2 is not a function, so the stored
			// callback is left unchanged in that case.
			LuaInterface.LuaFunction dragEndCallLuaFunction = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			LotteryCardDragManager.DragEndCallLuaFunction = dragEndCallLuaFunction;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
