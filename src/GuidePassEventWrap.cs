/// <summary>
/// Exposes the GuidePassEvent component to Lua scripts through ToLua. Register describes the class
/// to the Lua state and binds each Lua-visible name to one of the static callbacks below. Method
/// callbacks check the argument count and types on the Lua stack, forward the call to the component
/// and push any return value. Property callbacks read or write one member of the instance found at
/// stack slot 1. Every callback follows the Lua C-function convention of returning how many values
/// it left on the stack, and turns a managed exception into a Lua error through toluaL_exception so
/// it does not unwind through native frames.
/// </summary>
public class GuidePassEventWrap
{
	/// <summary>
	/// BeginClass opens the class entry and EndClass closes it, so every RegFunction and RegVar
	/// call must sit between them to attach to GuidePassEvent; MonoBehaviour is named as its base
	/// type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GuidePassEvent), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(GuidePassEventWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(GuidePassEventWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(GuidePassEventWrap.OnEndDrag));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(GuidePassEventWrap.OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(GuidePassEventWrap.OnPointerDown));
		L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(GuidePassEventWrap.OnPointerUp));
		L.RegFunction("IsRaycastLocationValid", new LuaInterface.LuaCSFunction(GuidePassEventWrap.IsRaycastLocationValid));
		// Routing the __eq metamethod to op_Equality makes Lua's == on two wrapped components use
		// Unity's object equality instead of comparing the userdata wrappers themselves.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(GuidePassEventWrap.op_Equality));
		// __tostring reuses the shared ToLua helper rather than a callback written for this type.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua reads and assignments of the name go
		// through the get_ and set_ callbacks below; the six names ending in Event hold
		// LuaFunction values, while isPass and isRaycastLocationValid are booleans.
		L.RegVar("OnBeginDragEvent", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_OnBeginDragEvent), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_OnBeginDragEvent));
		L.RegVar("OnDragEvent", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_OnDragEvent), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_OnDragEvent));
		L.RegVar("OnEndDragEvent", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_OnEndDragEvent), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_OnEndDragEvent));
		L.RegVar("OnPointerClickEvent", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_OnPointerClickEvent), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_OnPointerClickEvent));
		L.RegVar("OnPointerUpEvent", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_OnPointerUpEvent), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_OnPointerUpEvent));
		L.RegVar("OnCanvasRaycastFilterEvent", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_OnCanvasRaycastFilterEvent), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_OnCanvasRaycastFilterEvent));
		L.RegVar("isPass", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_isPass), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_isPass));
		L.RegVar("isRaycastLocationValid", new LuaInterface.LuaCSFunction(GuidePassEventWrap.get_isRaycastLocationValid), new LuaInterface.LuaCSFunction(GuidePassEventWrap.set_isRaycastLocationValid));
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as a target for native code,
	/// which ahead-of-time platforms such as IL2CPP need before Lua can call back into managed
	/// code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnBeginDrag(System.IntPtr L)
	{
		int result;
		try
		{
			// A Lua colon call such as obj:OnBeginDrag(data) puts the instance at slot 1 and the
			// event data at slot 2, so exactly two stack values are required and any other count
			// is an error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject rejects a slot that does not hold the named type, so a wrong argument
			// becomes a Lua error through the catch block rather than an unchecked cast.
			GuidePassEvent guidePassEvent = (GuidePassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuidePassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			guidePassEvent.OnBeginDrag(eventData);
			// OnBeginDrag returns nothing, so zero values are reported back to Lua.
			result = 0;
		}
		catch (System.Exception e)
		{
			// A null message keeps the exception's own text in the Lua error.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag(System.IntPtr L)
	{
		int result;
		try
		{
			// Same two-slot contract as OnBeginDrag, with the instance first and the
			// PointerEventData second.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GuidePassEvent guidePassEvent = (GuidePassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuidePassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// The Lua call is forwarded unchanged to the component's own OnDrag.
			guidePassEvent.OnDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEndDrag(System.IntPtr L)
	{
		int result;
		try
		{
			// Same shape as OnBeginDrag; only the forwarded method differs.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GuidePassEvent guidePassEvent = (GuidePassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuidePassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			guidePassEvent.OnEndDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(System.IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 is the component and slot 2 the click's PointerEventData; both are
			// type-checked before the forward.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GuidePassEvent guidePassEvent = (GuidePassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuidePassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// No result is pushed, so the Lua call evaluates to no values.
			guidePassEvent.OnPointerClick(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerDown(System.IntPtr L)
	{
		int result;
		try
		{
			// Two values are required here as well, even though Lua sees no matching
			// OnPointerDownEvent name in Register.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GuidePassEvent guidePassEvent = (GuidePassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuidePassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			guidePassEvent.OnPointerDown(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerUp(System.IntPtr L)
	{
		int result;
		try
		{
			// Same two-slot check as the other pointer callbacks.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GuidePassEvent guidePassEvent = (GuidePassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuidePassEvent));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			guidePassEvent.OnPointerUp(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsRaycastLocationValid(System.IntPtr L)
	{
		int result;
		try
		{
			// Three slots are needed: the instance, a screen position and a camera.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GuidePassEvent guidePassEvent = (GuidePassEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuidePassEvent));
			// The position is taken through ToVector2, while the camera below goes through
			// CheckUnityObject, the type check for Unity objects.
			UnityEngine.Vector2 vector = LuaInterface.ToLua.ToVector2(L, 2);
			UnityEngine.Camera cam = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Camera));
			bool isValid = guidePassEvent.IsRaycastLocationValid(vector, cam);
			// The boolean from the component is the single value pushed, matching the result count
			// of 1 below.
			LuaInterface.LuaDLL.lua_pushboolean(L, isValid);
			result = 1;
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
			// Both operands of the Lua == arrive as the two stack slots.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object in either
			// slot makes the cast throw, and the failure is reported through the catch block.
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Because both variables are typed UnityEngine.Object, this == is Unity's overloaded
			// operator: two wrappers of the same component compare true, and destroyed objects
			// follow Unity's equality rules.
			bool isEqual = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, isEqual);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnBeginDragEvent(System.IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from other
		// failures.
		object obj = null;
		int result;
		try
		{
			// ToObject returns the value at slot 1 without checking its type; nil comes back as
			// null, the cast below keeps it null, and the member read then throws.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			LuaInterface.LuaFunction onBeginDragEvent = guidePassEvent.OnBeginDragEvent;
			// Push hands the stored LuaFunction back to Lua as the single result.
			LuaInterface.ToLua.Push(L, onBeginDragEvent);
			result = 1;
		}
		catch (System.Exception e)
		{
			// For a nil receiver the error uses Lua's usual "attempt to index … on a nil value"
			// wording; any other failure, such as a receiver of the wrong type failing the cast,
			// keeps the exception's own message.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnDragEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same receiver handling as get_OnBeginDragEvent: an unchecked read of slot 1, with
			// nil detected in the catch.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			LuaInterface.LuaFunction onDragEvent = guidePassEvent.OnDragEvent;
			LuaInterface.ToLua.Push(L, onDragEvent);
			result = 1;
		}
		catch (System.Exception e)
		{
			// The nil wording names OnDragEvent, so the Lua error points at the member the script
			// tried to read.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnEndDragEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// Reads the stored handler without calling it; the value is only returned to Lua.
			LuaInterface.LuaFunction onEndDragEvent = guidePassEvent.OnEndDragEvent;
			LuaInterface.ToLua.Push(L, onEndDragEvent);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnPointerClickEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// The stored LuaFunction is returned as is, and nothing is invoked here.
			LuaInterface.LuaFunction onPointerClickEvent = guidePassEvent.OnPointerClickEvent;
			LuaInterface.ToLua.Push(L, onPointerClickEvent);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnPointerUpEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// One value is pushed, matching the result count of 1.
			LuaInterface.LuaFunction onPointerUpEvent = guidePassEvent.OnPointerUpEvent;
			LuaInterface.ToLua.Push(L, onPointerUpEvent);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnPointerUpEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnCanvasRaycastFilterEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// The raycast-filter handler is read and returned the same way as the pointer
			// handlers.
			LuaInterface.LuaFunction onCanvasRaycastFilterEvent = guidePassEvent.OnCanvasRaycastFilterEvent;
			LuaInterface.ToLua.Push(L, onCanvasRaycastFilterEvent);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnCanvasRaycastFilterEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isPass(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// The boolean is pushed with lua_pushboolean directly rather than through ToLua.Push,
			// since it needs no object wrapping.
			bool isPass = guidePassEvent.isPass;
			LuaInterface.LuaDLL.lua_pushboolean(L, isPass);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPass on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isRaycastLocationValid(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// Returns the stored boolean member, not the result of calling the
			// IsRaycastLocationValid method.
			bool isRaycastLocationValid = guidePassEvent.isRaycastLocationValid;
			LuaInterface.LuaDLL.lua_pushboolean(L, isRaycastLocationValid);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isRaycastLocationValid on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnBeginDragEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// For an assignment obj.OnBeginDragEvent = f, the receiver is at slot 1 and the new
			// value at slot 2.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// CheckLuaFunction validates slot 2 as a function before the member is replaced, so a
			// failed check leaves the old handler in place.
			LuaInterface.LuaFunction onBeginDragEvent = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			guidePassEvent.OnBeginDragEvent = onBeginDragEvent;
			// An assignment yields nothing to Lua, so zero values are reported.
			result = 0;
		}
		catch (System.Exception e)
		{
			// Uses the same nil-receiver wording as the getter, so reads and writes on nil fail
			// alike.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnBeginDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnDragEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// The receiver is cast before the value is checked, so a bad receiver is reported
			// first.
			LuaInterface.LuaFunction onDragEvent = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			guidePassEvent.OnDragEvent = onDragEvent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnEndDragEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// The value comes from slot 2, the right-hand side of the Lua assignment.
			LuaInterface.LuaFunction onEndDragEvent = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			guidePassEvent.OnEndDragEvent = onEndDragEvent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnEndDragEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnPointerClickEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// The previous handler is overwritten by the assignment below.
			LuaInterface.LuaFunction onPointerClickEvent = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			guidePassEvent.OnPointerClickEvent = onPointerClickEvent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnPointerClickEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnPointerUpEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// Same checks as the other handler setters.
			LuaInterface.LuaFunction onPointerUpEvent = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			guidePassEvent.OnPointerUpEvent = onPointerUpEvent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnPointerUpEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnCanvasRaycastFilterEvent(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// Stores the handler for the canvas raycast filter; the value must pass the same
			// function check.
			LuaInterface.LuaFunction onCanvasRaycastFilterEvent = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			guidePassEvent.OnCanvasRaycastFilterEvent = onCanvasRaycastFilterEvent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnCanvasRaycastFilterEvent on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isPass(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// luaL_checkboolean validates slot 2 as a Lua boolean before the member is written.
			bool isPass = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			guidePassEvent.isPass = isPass;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPass on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isRaycastLocationValid(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GuidePassEvent guidePassEvent = (GuidePassEvent)obj;
			// This writes the boolean member of the same name; the IsRaycastLocationValid method
			// registered above is not called here.
			bool isRaycastLocationValid = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			guidePassEvent.isRaycastLocationValid = isRaycastLocationValid;
			result = 0;
		}
		catch (System.Exception e)
		{
			// A nil receiver gets the same "attempt to index" wording as the getter.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isRaycastLocationValid on a nil value" : e.Message);
		}
		return result;
	}
}
