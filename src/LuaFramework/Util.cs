using UnityEngine;

namespace LuaFramework
{
    public class Util
    {
        public static void Log(string str)
        {
            Debug.Log(str);
        }

        /// <summary>
        /// Calls module.func in Lua, e.g. ("Login", "Awake") runs Login.Awake.
        /// </summary>
        public static void CallMethod(string module, string func)
        {
            LuaManager.instance.CallFunction(module + "." + func);
        }

        /// <summary>
        /// The component of type T on go, added when it has none.
        /// </summary>
        public static T Add<T>(GameObject go) where T : Component
        {
            T comp = go.GetComponent<T>();
            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }
            return comp;
        }
    }
}
