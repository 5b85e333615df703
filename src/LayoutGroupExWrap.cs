/*
 * Exposes the LayoutGroupEx component to Lua. Register declares the class with LayoutRule as its
 * base and binds each Lua-visible method and property name to a static callback here. Every
 * callback reads its arguments from the Lua stack at L, calls the matching LayoutGroupEx member,
 * pushes any result and returns how many values it pushed. Exceptions are caught in each callback
 * and handed to toluaL_exception, which turns them into a Lua error. Property accessors also
 * substitute a nil-specific message when the receiver is missing.
 */
using System;
using LuaInterface;
using UnityEngine;

public class LayoutGroupExWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call attaches to the class opened by BeginClass, so they must
	/// stay between BeginClass and EndClass. Lua scripts must use the literal strings as written,
	/// including spellings such as CaculateShowingCellCount and OnUpdateCellByOffest.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LayoutGroupEx), typeof(LayoutRule), null);
		L.RegFunction("CalculateLayoutChildren", new LuaCSFunction(LayoutGroupExWrap.CalculateLayoutChildren));
		L.RegFunction("InsertContent", new LuaCSFunction(LayoutGroupExWrap.InsertContent));
		L.RegFunction("SetDirty", new LuaCSFunction(LayoutGroupExWrap.SetDirty));
		L.RegFunction("CaculateContainerContentSize", new LuaCSFunction(LayoutGroupExWrap.CaculateContainerContentSize));
		L.RegFunction("CaculateShowingCellCount", new LuaCSFunction(LayoutGroupExWrap.CaculateShowingCellCount));
		L.RegFunction("SetCellsAlongAxis", new LuaCSFunction(LayoutGroupExWrap.SetCellsAlongAxis));
		L.RegFunction("OnUpdateCellByOffest", new LuaCSFunction(LayoutGroupExWrap.OnUpdateCellByOffest));
		L.RegFunction("CalulateStartPosByIndex", new LuaCSFunction(LayoutGroupExWrap.CalulateStartPosByIndex));
		L.RegFunction("CheckScrollToBottom", new LuaCSFunction(LayoutGroupExWrap.CheckScrollToBottom));
		// __eq sends Lua's == on two wrapped objects to op_Equality. __tostring uses the shared
		// ToLua formatter.
		L.RegFunction("__eq", new LuaCSFunction(LayoutGroupExWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua reads and writes these like fields; for
		// example, obj.totalCount = 10 calls set_totalCount.
		L.RegVar("startCorner", new LuaCSFunction(LayoutGroupExWrap.get_startCorner), new LuaCSFunction(LayoutGroupExWrap.set_startCorner));
		L.RegVar("startAxis", new LuaCSFunction(LayoutGroupExWrap.get_startAxis), new LuaCSFunction(LayoutGroupExWrap.set_startAxis));
		L.RegVar("cellSize", new LuaCSFunction(LayoutGroupExWrap.get_cellSize), new LuaCSFunction(LayoutGroupExWrap.set_cellSize));
		L.RegVar("constraint", new LuaCSFunction(LayoutGroupExWrap.get_constraint), new LuaCSFunction(LayoutGroupExWrap.set_constraint));
		L.RegVar("constraintCount", new LuaCSFunction(LayoutGroupExWrap.get_constraintCount), new LuaCSFunction(LayoutGroupExWrap.set_constraintCount));
		L.RegVar("viewSize", new LuaCSFunction(LayoutGroupExWrap.get_viewSize), new LuaCSFunction(LayoutGroupExWrap.set_viewSize));
		L.RegVar("totalCount", new LuaCSFunction(LayoutGroupExWrap.get_totalCount), new LuaCSFunction(LayoutGroupExWrap.set_totalCount));
		L.RegVar("showCount", new LuaCSFunction(LayoutGroupExWrap.get_showCount), new LuaCSFunction(LayoutGroupExWrap.set_showCount));
		L.EndClass();
	}

	/// <summary>
	/// Lua calls these methods with the colon form, so argument 1 is the LayoutGroupEx itself and a
	/// count of 1 allows no further arguments. The callback returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculateLayoutChildren(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			layoutGroupEx.CalculateLayoutChildren();
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception raises the exception as a Lua error, and its return value is passed
			// straight back as the result count.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Expects the group, a RectTransform and an index, and pushes the RectTransform that
	/// InsertContent returns as the single Lua result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InsertContent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			RectTransform rectTransform = (RectTransform)ToLua.CheckUnityObject(L, 2, typeof(RectTransform));
			// The int cast truncates toward zero, so 2.9 becomes 2 and -0.5 becomes 0.
			// luaL_checknumber raises a Lua argument error if argument 3 is not a number.
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			RectTransform o = layoutGroupEx.InsertContent(rectTransform, index);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDirty(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			layoutGroupEx.SetDirty();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes no values, so a Lua caller gets nothing back from this call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CaculateContainerContentSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			layoutGroupEx.CaculateContainerContentSize();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The int from CaculateShowingCellCount is pushed as a Lua integer, which gives one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CaculateShowingCellCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			int o = layoutGroupEx.CaculateShowingCellCount();
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Argument 2 must be a TableViewCell and argument 3 an index. The index is truncated to int
	/// like the other numeric arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCellsAlongAxis(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			TableViewCell tableViewCell = (TableViewCell)ToLua.CheckUnityObject(L, 2, typeof(TableViewCell));
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			layoutGroupEx.SetCellsAlongAxis(tableViewCell, index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the int from OnUpdateCellByOffest to Lua as one integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUpdateCellByOffest(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			// ToVector2 reads argument 2 without a separate Check call, so this wrapper adds no
			// explicit type check for the offset.
			Vector2 offest = ToLua.ToVector2(L, 2);
			int o = layoutGroupEx.OnUpdateCellByOffest(offest);
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalulateStartPosByIndex(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			// ToLua.Push hands the Vector3 result to Lua as a single value.
			Vector3 o = layoutGroupEx.CalulateStartPosByIndex(index);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckScrollToBottom(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)ToLua.CheckObject(L, 1, typeof(LayoutGroupEx));
			Vector2 offest = ToLua.ToVector2(L, 2);
			// The bool from CheckScrollToBottom is pushed as a Lua boolean.
			bool value = layoutGroupEx.CheckScrollToBottom(offest);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Both operands are cast to UnityEngine.Object, so Unity's overloaded == applies and a
	/// destroyed object compares equal to nil. An operand that is not a UnityEngine.Object throws
	/// InvalidCastException, which becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool value = lhs == rhs;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Getters take the receiver from argument 1 with ToObject and no type check. A nil receiver
	/// becomes null, the member access then throws, and the catch block reports it in Lua's own
	/// wording.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_startCorner(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// The Corner value is pushed as an enum, so Lua can compare it against the
			// LayoutGroupEx.Corner entries.
			LayoutGroupEx.Corner o = layoutGroupEx.startCorner;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			// obj is assigned before the cast, so null here means argument 1 was nil or missing. A
			// receiver of the wrong type keeps the exception's own message.
			if (obj == null)
			{
				message = "attempt to index startCorner on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	/// <summary>
	/// Follows the same pattern as get_startCorner and pushes the Axis enum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_startAxis(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			LayoutGroupEx.Axis o = layoutGroupEx.startAxis;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index startAxis on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cellSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Vector2 is a struct, so Lua receives the value of cellSize at this moment, not a
			// reference into the component.
			Vector2 o = layoutGroupEx.cellSize;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index cellSize on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_constraint(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Pushes the Constraint enum, which Lua can match against LayoutGroupEx.Constraint
			// entries.
			LayoutGroupEx.Constraint o = layoutGroupEx.constraint;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index constraint on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_constraintCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Integer properties are pushed with lua_pushinteger, not through ToLua.Push.
			int o = layoutGroupEx.constraintCount;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index constraintCount on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_viewSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Like cellSize, viewSize reaches Lua as a Vector2 value.
			Vector2 o = layoutGroupEx.viewSize;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index viewSize on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_totalCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// totalCount and showCount below use the same integer path as constraintCount.
			int o = layoutGroupEx.totalCount;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index totalCount on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			int o = layoutGroupEx.showCount;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index showCount on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	/// <summary>
	/// Setters follow the getter pattern, except that they read the new value from argument 2 and
	/// return 0 results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_startCorner(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// CheckObject requires argument 2 to be a LayoutGroupEx.Corner. The boxed enum is
			// unboxed to int and cast back to Corner before it is assigned.
			LayoutGroupEx.Corner startCorner = (LayoutGroupEx.Corner)((int)ToLua.CheckObject(L, 2, typeof(LayoutGroupEx.Corner)));
			layoutGroupEx.startCorner = startCorner;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			// obj is read first, so any exception while it is null reports the nil-receiver
			// message, even one raised while checking argument 2.
			if (obj == null)
			{
				message = "attempt to index startCorner on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_startAxis(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Argument 2 must be a LayoutGroupEx.Axis, and it goes through the same unbox-and-cast
			// as startCorner.
			LayoutGroupEx.Axis startAxis = (LayoutGroupEx.Axis)((int)ToLua.CheckObject(L, 2, typeof(LayoutGroupEx.Axis)));
			layoutGroupEx.startAxis = startAxis;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index startAxis on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cellSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// ToVector2 converts argument 2 and the value is assigned as given; there is no size
			// or sign check here.
			Vector2 cellSize = ToLua.ToVector2(L, 2);
			layoutGroupEx.cellSize = cellSize;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index cellSize on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_constraint(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Argument 2 must be a LayoutGroupEx.Constraint.
			LayoutGroupEx.Constraint constraint = (LayoutGroupEx.Constraint)((int)ToLua.CheckObject(L, 2, typeof(LayoutGroupEx.Constraint)));
			layoutGroupEx.constraint = constraint;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index constraint on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_constraintCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// The cast truncates, so 3.8 becomes 3. No range check is done, so zero or a negative
			// count reaches the component unchanged.
			int constraintCount = (int)LuaDLL.luaL_checknumber(L, 2);
			layoutGroupEx.constraintCount = constraintCount;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index constraintCount on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_viewSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Assigned with no validation, like cellSize.
			Vector2 viewSize = ToLua.ToVector2(L, 2);
			layoutGroupEx.viewSize = viewSize;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index viewSize on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_totalCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Truncated like other counts and passed on with no range check, so -1 reaches
			// totalCount as -1.
			int totalCount = (int)LuaDLL.luaL_checknumber(L, 2);
			layoutGroupEx.totalCount = totalCount;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index totalCount on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LayoutGroupEx layoutGroupEx = (LayoutGroupEx)obj;
			// Same handling as totalCount: truncated, not range-checked, assigned directly.
			int showCount = (int)LuaDLL.luaL_checknumber(L, 2);
			layoutGroupEx.showCount = showCount;
			result = 0;
		}
		catch (Exception e)
		{
			string message;
			if (obj == null)
			{
				message = "attempt to index showCount on a nil value";
			}
			else
			{
				message = e.Message;
			}
			result = LuaDLL.toluaL_exception(L, e, message);
		}
		return result;
	}
}
