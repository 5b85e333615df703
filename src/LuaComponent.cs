/*
 * Attaches a Lua table to a GameObject as a component and passes Unity's Start, Update and
 * OnDestroy calls to the table's functions of the same name, with the table and the GameObject as
 * arguments. Add creates the instance by calling the class table's New, stores it, and runs its
 * Awake right away.
 */
using UnityEngine;

public class LuaComponent : MonoBehaviour {

    public LuaInterface.LuaTable table;

    public static LuaInterface.LuaTable Add(GameObject go, LuaInterface.LuaTable tableClass)
    {
        LuaInterface.LuaFunction func = tableClass.GetLuaFunction("New");
        if (func == null)
            return null;

        object[] ret = func.Call(tableClass);
        // New must return exactly one value, the instance table; otherwise no component is added.
        if (ret.Length != 1)
            return null;

        LuaComponent com = go.AddComponent<LuaComponent>();
        com.table = (LuaInterface.LuaTable)ret[0];
        com.CallAwake();
        return com.table;
    }


    public static LuaInterface.LuaTable Get(GameObject go, LuaInterface.LuaTable table)
    { 
        var cs = go.GetComponents<LuaComponent>();

        foreach (var c in cs)
        {
            // Picks the first component whose table has a metatable with the same string form as
            // the given table.
            string tableText = table.ToString();
            string metaTableText = c.table.GetMetaTable().ToString();
            if (tableText == metaTableText)
                return c.table;
        }
        return null;
    }

    void CallAwake()
    {
        LuaInterface.LuaFunction awake = table.GetLuaFunction("Awake");
        if (awake!=null)
            awake.Call(table, gameObject);
    }

    void Start()
    {
        LuaInterface.LuaFunction m_Start = table.GetLuaFunction("Start");
        if (m_Start != null)
            m_Start.Call(table,gameObject);
    }

    void Update()
    {
        LuaInterface.LuaFunction update = table.GetLuaFunction("Update");
        if (update != null)
            update.Call(table,gameObject);
    }

    public void OnDestroy()
    {
        LuaInterface.LuaFunction onde = table.GetLuaFunction("OnDestroy");
        if (onde != null)
            onde.Call(table, gameObject);
    }
}
