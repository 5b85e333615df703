/*
 * Adds a kinematic rigidbody and a box collider (3D or 2D) to its GameObject, then forwards each
 * Unity collision and trigger message it receives to a Lua table. One of the two Bind methods has
 * to run first, because it stores the table that callFunction searches for handlers. Each message
 * method passes its own name and the other GameObject to callFunction. callFunction then calls the
 * Lua function with that name, with the table as the first argument.
 */
using UnityEngine;
using LuaInterface;

public class ToLuaCollider:MonoBehaviour {
    private LuaTable selfTable;

    private void Awake() {
        
    }

    /// <summary>
    /// Return a collider to Lua
    /// </summary>
    public Collider BindCollider(LuaTable luaTable, bool trigger) {
        // Kept so that later physics messages can find their Lua handlers.
        selfTable = luaTable;
        Rigidbody rigidbody = LuaFramework.Util.Add <Rigidbody>(gameObject);
		// Without gravity and with isKinematic set, the body moves only when code moves it, while
		// it still lets the object take part in collision and trigger messages.
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;

        BoxCollider collider = LuaFramework.Util.Add <BoxCollider>(gameObject);
        // This flag chooses which set of messages reaches Lua: OnTrigger* when true, OnCollision*
        // when false.
        collider.isTrigger = trigger;
        return collider;   
    }
    public Collider2D BindCollider2D(LuaTable luaTable, bool trigger) {
        selfTable = luaTable;
        Rigidbody2D rigidbody = LuaFramework.Util.Add <Rigidbody2D>(gameObject);
		rigidbody.isKinematic = true;

        BoxCollider2D collider = LuaFramework.Util.Add <BoxCollider2D>(gameObject);
        collider.isTrigger = trigger;
        return collider;
    }
    private void callFunction(string func, GameObject collision) {
        Debug.Log(func);
        // If the table has no function with this name, the event is ignored.
        LuaFunction function = selfTable.GetLuaFunction(func);
        if (function == null) {
            return;
        }
        function.BeginPCall();
        // The table is pushed first so that it becomes self, for example function
        // t:OnTriggerEnter(go) gets the other GameObject as go.
        function.Push(selfTable);
        function.Push(collision);
        function.PCall();
        function.EndPCall();
        // The reference is looked up again on every event and released here after each call.
        function.Dispose();
    }
    #region
    public void OnCollisionEnter(Collision collision) {
        callFunction("OnCollisionEnter", collision.gameObject);
    }

    public void OnTriggerStay2D(Collider2D collision) {
        callFunction("OnTriggerStay2D", collision.gameObject);
    }

    public void OnTriggerStay(Collider other) {
        callFunction("OnTriggerStay", other.gameObject);
    }

    public void OnTriggerExit2D(Collider2D collision) {
        callFunction("OnTriggerExit2D", collision.gameObject);
    }

    public void OnTriggerExit(Collider other) {
        callFunction("OnTriggerExit", other.gameObject);
    }

    public void OnTriggerEnter2D(Collider2D collision) {
        callFunction("OnTriggerEnter2D", collision.gameObject);
    }

    public void OnTriggerEnter(Collider other) {
        callFunction("OnTriggerEnter", other.gameObject);
    }

    public void OnCollisionStay2D(Collision2D collision) {
        callFunction("OnCollisionStay2D", collision.gameObject);
    }

    public void OnCollisionStay(Collision collision) {
        callFunction("OnCollisionStay", collision.gameObject);
    }

    public void OnCollisionExit2D(Collision2D collision) {
        callFunction("OnCollisionExit2D", collision.gameObject);
    }

    public void OnCollisionExit(Collision collision) {
        callFunction("OnCollisionExit", collision.gameObject);
    }


    public void OnCollisionEnter2D(Collision2D collision) {
        callFunction("OnCollisionEnter2D", collision.gameObject);
    }
    #endregion
}
