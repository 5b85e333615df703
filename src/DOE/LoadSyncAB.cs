/*
 * Loads asset bundles synchronously from disk, choosing the persistent-data copy when one exists
 * and the streaming-assets copy otherwise. LoadSyncDependencies asks the manifest for every
 * dependency of a bundle and loads each one missing from the shared bundle table through
 * LoadABAsset, which also registers it there. Callers load dependencies before the bundle itself
 * so assets that reference them resolve.
 */
using LuaFramework;
using System.Collections.Generic;
using UnityEngine;

namespace DOE
{
    /*
     * 同步加载
     */
    public class LoadSyncAB
    {
        private AssetBundleManifest _abManifest;
        public LoadSyncAB(AssetBundleManifest abManifest)
        {
            _abManifest = abManifest;
        }

        public AssetBundle Load(string filename)
        {
            string persistentName = PersistentFileUtil.GetPersistentFilePath(filename);
            // An empty persistent path means no downloaded copy exists, so the build's own bundle
            // is read.
            if (string.IsNullOrEmpty(persistentName))
            {
                AssetBundle ab = AssetBundle.LoadFromFile(StreamingFileUtil.GetABPath(filename));
                return ab;
            }

            Debug.Log("script bundle name:" + persistentName);
            return AssetBundle.LoadFromFile(persistentName);
        }

        public ABAsset Load(ABAsset abAsset)
        {
            // Assigning the loaded bundle marks the wrapper done; a failed load leaves it null and
            // not done.
            string persistentName = abAsset.persistentPath;
            if (string.IsNullOrEmpty(persistentName))
            {
                abAsset.assetbundle = AssetBundle.LoadFromFile(abAsset.path);
            }
            else
            {
                abAsset.assetbundle = AssetBundle.LoadFromFile(persistentName);
            }
            return abAsset;
        }

        //abList是总的AB资源库 abName是AB的包name
        //递归加载某个AB包 abname==取到的manifest.自动加载該AB包引用的其他AB包
        public bool LoadSyncDependencies(Dictionary<string, ABAsset> abList, string parentName)
        {
            // The manifest already returns indirect dependencies, so one flat pass covers the
            // whole tree without recursion.
            string[] strs = GetAllDependencies(parentName);
            if (strs != null)
            {
                int length = strs.Length;
                for (int i = 0; i < length; i++)
                {
                    string item = strs[i];
                    // Bundles already in the table are skipped, whether loaded or still loading,
                    // as is the bundle itself.
                    if (!abList.ContainsKey(item) && parentName != item)
                    {
                        LoadABAsset(abList, item);
                    }
                }
            }
            else if(_abManifest == null && parentName != "script.assetsbundle")
            {
                Debug.LogError("没有提前加载abManifest配置文件");
            }

            // The result is true on every path.
            return true;
        }

        public ABAsset LoadABAsset(Dictionary<string, ABAsset> abList, string abname)
        {
            ABAsset abasset = new ABAsset(abname);
            if (abList.ContainsKey(abname))
            {
                abasset = abList[abname];
                // A cached entry that is still loading is returned as it is after logging, so its
                // assetbundle may still be null.
                if (!abasset.isDone)
                {
                    Debug.LogError(abname+"》》异步加载过程中，同步加载造成内存阻塞，请改成异步加载》》");
                }
            }
            else
            {
                // New bundles are loaded and registered, so the next request for the same name
                // reuses them.
                abasset = Load(abasset);
                abList.Add(abname, abasset);
            }

			return abasset;
        }


        private string[] GetAllDependencies(string abName)
        {
            if (_abManifest != null)
            {
               
                return _abManifest.GetAllDependencies(abName);
            }
            return null;
        }
    }
}
