using System.IO;
using DOE;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Runs the game's Lua: one LuaState with every wrap bound. Scripts are read from
    /// dataPath/Lua when PredefineUtil.IsLuaLoad, otherwise from the script bundle.
    /// </summary>
    public class LuaManager : MonoBehaviour
    {
        public static LuaManager instance;
        public LuaState lua;
        private AssetBundle scriptBundle;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// LuaManager has to be initialised before any DoFile.
        /// </summary>
        public void InitStart()
        {
            lua = new LuaState();
            lua.Loader = ReadScript;
            lua.Start();
            LuaBinder.Bind(lua);
        }

        private byte[] ReadScript(string fileName)
        {
            if (PredefineUtil.IsLuaLoad)
            {
                string path = Path.Combine(Application.dataPath, "Lua", fileName);
                return File.Exists(path) ? File.ReadAllBytes(path) : null;
            }
            if (scriptBundle == null)
            {
                scriptBundle = new LoadSyncAB(null).Load(PathUtil.SCRIPT_BUNDLE_NAME);
            }
            TextAsset ta = scriptBundle == null ? null : scriptBundle.LoadAsset(fileName) as TextAsset;
            return ta == null ? null : ta.bytes;
        }

        public void DoFile(string fileName)
        {
            lua.DoFile(fileName);
        }

        /// <summary>
        /// Calls a global Lua function by its dotted path, e.g. "App.OnDestroy"; an absent one is skipped.
        /// </summary>
        public void CallFunction(string funcName)
        {
            LuaFunction func = lua.GetFunction(funcName);
            if (func != null)
            {
                func.Call();
                func.Dispose();
            }
        }

        void OnDestroy()
        {
            if (scriptBundle != null)
            {
                scriptBundle.Unload(true);
            }
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
