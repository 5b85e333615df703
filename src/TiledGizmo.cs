/*
 * Forwards Unity lifecycle and gizmo callbacks to Lua functions of the same name in mainTable.
 * Each callback does nothing while mainTable is null. Missing functions are logged and skipped.
 */
using UnityEngine;
using LuaInterface;

public class TiledGizmo : MonoBehaviour
{
	LuaTable mainTable;
	public TiledGizmo()
	{
	}

	public void SetMainTable(LuaTable table)
	{
		this.mainTable = table;
	}	

	void Awake()
	{
		CallMethod("Awake");
	}

	// Use this for initialization
	void Start()
	{
		CallMethod("Start");
	}

	public void OnDestroy()
	{
		CallMethod("OnDestroy");
	}

	string tableName
	{
		get
		{
			string name = this.name;
			if(name.EndsWith("(Clone)"))
			{
				name = name.Replace("(Clone)", string.Empty);
			}			

			return name.Trim();
		}
	}

	void OnDrawGizmosSelected()
    {
        CallMethod("OnDrawGizmosSelected");
    }

	void OnDrawGizmos()
	{
		CallMethod("OnDrawGizmos");
	}

    /// <summary>
    /// Each call looks the function up again, calls it with no arguments and disposes it straight
    /// away, so no LuaFunction is kept between calls.
    /// </summary>
    void CallMethod(string funcName)
    {
        if(mainTable == null)
		{
			return;
		}

		LuaFunction luaFunc = mainTable.GetLuaFunction(funcName);
		if(luaFunc == null)
		{    
			Debug.Log("Cant find "+funcName);
			return;
		}
		luaFunc.Call();
		luaFunc.Dispose();
    }
}
