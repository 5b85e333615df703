using System.Collections.Generic;
using DOE;

namespace LuaFramework
{
    /// <summary>
    /// Loads assets by their logical path: those listed in the init map come from their bundle,
    /// everything else (the init list itself among them) from Resources.
    /// </summary>
    public class AssetMgr
    {
        private static ABAdapter adapter;

        /// <summary>
        /// A restart releases the old adapter's bundles first, so the new one can load them again.
        /// </summary>
        public static void ResetInit()
        {
            if (adapter != null)
            {
                adapter.ClearAll();
            }
            adapter = new ABAdapter();
            adapter.LoadAllManifest();
            InitFileUtil.InitPath();
        }

        public static UnityEngine.Object LoadAssetAtPath(string path)
        {
            string bundle = null;
            try
            {
                bundle = InitFileUtil.GetBundlePath(path);
            }
            catch (KeyNotFoundException)
            {
            }
            if (!string.IsNullOrEmpty(bundle))
            {
                return adapter.LoadSync(bundle, InitFileUtil.GetFullPath(path), typeof(UnityEngine.Object));
            }
            return LoadRes.Load(path, null);
        }

        /// <summary>
        /// The bundle's path: the persistent copy when there is one, else the packaged one.
        /// </summary>
        public static string GetInitBundlePath(string name)
        {
            string path = PersistentFileUtil.GetABPath(name);
            if (string.IsNullOrEmpty(path))
            {
                path = StreamingFileUtil.GetABPath(name);
            }
            return path;
        }
    }
}
