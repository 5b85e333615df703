/*
 * Sends Awake, Start and OnDestroy through Util.CallMethod to the Lua table named after this
 * GameObject. The name has "(Clone)" removed when it ends with that suffix and is then trimmed of
 * surrounding spaces.
 */
using UnityEngine;
using LuaFramework;

public class ToLuaBehaviour:MonoBehaviour
{
	string tableName
	{ 
		get 
        {
			string name = this.name;
            if (name.EndsWith("(Clone)"))
            { 
                name = name.Replace("(Clone)", string.Empty);
            }

			return name.Trim();
		}
	}

	void Awake()
	{
        Util.CallMethod(tableName, "Awake");
	}

	void Start()
	{
		Util.CallMethod(tableName, "Start");
	}

	public void OnDestroy()
	{
        Util.CallMethod(tableName, "OnDestroy");
	}

    public static void CreatLuaMono(string tableName)
    {
        var go = new GameObject(tableName);
        go.AddComponent<ToLuaBehaviour>();
    }
}
