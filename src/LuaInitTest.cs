/*
 * Adds a LuaManager, runs Global.lua and then each script listed in initLua, and finally creates a
 * GameObject named StartTable whose ToLuaBehaviour calls the Lua table of that name.
 */
using UnityEngine;
using LuaInterface;
using LuaFramework;
using System.Collections.Generic;

public class LuaInitTest : MonoBehaviour {

    public string[] initLua;
    public string StartTable;

	// Use this for initialization
	void Start () 
	{
        var luaMgr = gameObject.AddComponent<LuaManager>();
        luaMgr.InitStart();

        List<string> luaStrings = new List<string>();
        luaStrings.Add("Global.lua");
        luaStrings.AddRange(initLua);

        foreach (var item in luaStrings)
        {
            luaMgr.DoFile(item);
        }

        var go = new GameObject(StartTable);
        go.AddComponent<ToLuaBehaviour>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
