/*
 * Tracks asset bundles by name and loads them synchronously, dependencies first, using the bundle
 * manifest. LoadAllManifest must run before LoadSync or LoadBundleSync, because it creates both
 * the manifest and the LoadSyncAB helper those calls use. The _abList table is handed to
 * LoadSyncAB, which adds each bundle it loads, so HasAB, GetAB and Destory see those entries.
 * ABAsset wraps one bundle, its pending create request and the Lua callbacks waiting for it, and
 * its isDone state decides whether GetAB hands it out.
 */
using LuaFramework;
using System.Collections.Generic;
using UnityEngine;

namespace DOE
{
    /* assetBundle适配者类
     */
    public class ABAdapter
    {
        /// <summary>
        /// Set by the first successful LoadAllManifest call; null before that and after ClearAll.
        /// </summary>
        private AssetBundleManifest _abManifest;
        /// <summary>
        /// Bundle name to wrapper; an entry may still be loading, which is why HasAB and GetAB can
        /// disagree.
        /// </summary>
        private Dictionary<string, ABAsset> _abList = new Dictionary<string, ABAsset>();
        /// <summary>
        /// Created together with the manifest, so it stays null until LoadAllManifest has run in
        /// bundle mode.
        /// </summary>
        private LoadSyncAB _abSync;
        public ABAdapter()
        {
        }

        //提前取到bundlemanifest,在内存中缓存
        //bundlemanifest只有在assetbundle.isdone后才能生成
        public AssetBundleManifest LoadAllManifest()
        {
            // The body runs only once and only in bundle mode; any later call, or a call with
            // bundle loading off, returns null rather than the cached manifest.
            if (_abManifest == null && PredefineUtil.IsBundleLoad)
            {
                // Empties Unity's bundle download cache before the manifest is read.
                Caching.CleanCache();                

                string perStr = PathUtil.PATH_MANIFEST_PRE;
                // Prefers the manifest in the persistent path and falls back to the one shipped
                // with the build when that file is absent.
                if (!PersistentFileUtil.IsExistFile(perStr))
                {
                    perStr = PathUtil.PATH_MANIFEST_STR;
                }
                AssetBundle itemab = AssetBundle.LoadFromFile(perStr);
                // The manifest object is taken out by its fixed asset name before the bundle
                // holding it is released.
                _abManifest = (AssetBundleManifest)itemab.LoadAsset("assetbundlemanifest");
                _abSync = new LoadSyncAB(_abManifest);
                // Unload(false) frees the bundle file but keeps the loaded manifest object alive,
                // which _abManifest and _abSync still reference.
                itemab.Unload(false);
                return _abManifest;
            }
            return null;
        }

        //判断资源是否已存在
        public bool HasAB(string path)
        {
            // True also for a bundle that is still loading, unlike GetAB.
            bool has = _abList.ContainsKey(path);
            return has;
        }

        //只要get成功了，就只能代表包存在了
        //但是具体的asset是否已实例化没有判断
        public ABAsset GetAB(string path)
        {
            // Reading isDone refreshes the wrapper's state from its pending request; a bundle
            // still loading yields null here.
            bool has = _abList.ContainsKey(path) && _abList[path].isDone;
            return (has) ? _abList[path] : null;
        }

        public Object LoadSync(string abname, string assetFullname, System.Type type)
        {
            // Dependencies are loaded before abname itself, so references from its assets into
            // them resolve when the asset is loaded.
            _abSync.LoadSyncDependencies(_abList, abname);

            return _abSync.LoadABAsset(_abList, abname).GetAssetByName(assetFullname, type);
        }

        public AssetBundle LoadBundleSync(string abname)
        {
            _abSync.LoadSyncDependencies(_abList, abname);
            // If the entry is still loading asynchronously, LoadABAsset only logs that case, so
            // the returned bundle may still be null.
            return _abSync.LoadABAsset(_abList, abname).assetbundle;
        }

        /// <summary>
        /// Unity's manifest lists direct and indirect dependencies; null when no manifest has been
        /// loaded.
        /// </summary>
        public string[] GetAllDependencies(string abName)
        {
            if (_abManifest != null)
            {
                return _abManifest.GetAllDependencies(abName);
            }
            return null;
        }

        public void Destory(string abName)
        {
            if (_abList.ContainsKey(abName))
            {
                ABAsset item = _abList[abName];
                // The wrapper unloads its bundle with Unload(false), so assets already taken from
                // it stay in memory.
                item.Destory();
                _abList.Remove(abName);
                item = null;
            }
        }
        //删除所有的AB实例
        public void ClearAll()
        {
            if (_abList != null)
            {

                foreach (ABAsset item in _abList.Values)
                {
                    item.Destory();
                }
                _abList.Clear();
                // After this the adapter keeps no bundle table, so loading again needs a new
                // adapter.
                _abList = null;
            }
            if (_abManifest != null)
            {
                // allowDestroyingAssets is true because the manifest is an asset loaded from a
                // bundle, and Unity refuses to destroy assets without that flag.
                Object.DestroyImmediate(_abManifest,true);
                _abManifest = null;
            }
        }

    }

    /// <summary>
    /// Wraps one asset bundle: its file locations, the loaded bundle or its pending create request,
    /// and the Lua callbacks waiting for it.
    /// </summary>
    public class ABAsset
    {
        private string _abname;

        private string _path;
        private string _persistentPath;
        private string _streamPath;

        private AssetBundle _assetbundle;
        private AssetBundleCreateRequest _abRequest;
        private Object _object;
        private string[] _childList;
        private ABAsset _parentABAsset;

        private bool _isDone = false;
        private System.Action<LuaInterface.LuaTable, Object> _async;

        public ABAsset(string abname)
        {
            _abname = abname;
            _path = StreamingFileUtil.GetABPath(_abname);
            _streamPath = StreamingFileUtil.GetStreamPath(_abname);
            _persistentPath = PersistentFileUtil.GetABPath(_abname);
        }

        /// <summary>
        /// Records a parent wrapper; unlike the first constructor it leaves streamPath null.
        /// </summary>
        public ABAsset(string abname, ABAsset abAsset)
        {
            _abname = abname;
            _parentABAsset = abAsset;
            _path = StreamingFileUtil.GetABPath(_abname);
            _persistentPath = PersistentFileUtil.GetABPath(_abname);
        }

        /// <summary>
        /// add self for async
        /// ！！！没有实例化的asset执行就删除
        /// </summary>
        /// <param name="async"></param>
        public void SetAsync(LuaInterface.LuaTable self, string fullname, System.Type type, System.Action<LuaInterface.LuaTable, Object> async)
        {
            // Callbacks accumulate into one multicast delegate while the bundle is loading.
            if (_async == null)
            {
                _async = async;
            }
            else
            {
                _async += async;
            }
            // Once done, every queued callback gets the same asset for this fullname and type,
            // then the queue is emptied; if not done, they stay queued until a later SetAsync
            // finds the bundle done or Destory drops them.
            if (_async != null && isDone)
            {
                Object item = GetAssetByName(fullname, type);
                _async(self, item);
                _async = null;//删除分发事件
            }
        }




        //abrequest 
        public bool isDone
        {
            get
            {
                // While a request is attached its state wins and is copied into _isDone; without
                // one, the flag set by the assetbundle setter or cleared by Destory is returned.
                if (_abRequest != null)
                {
                    _isDone = _abRequest.isDone;
                }
                return _isDone;
            }
        }
        public string path
        {
            get
            {
                return _path;
            }
        }

        public string persistentPath
        {
            get
            {
                return _persistentPath;
            }
        }

        public string streamPath
        {
            get
            {
                return _streamPath;
            }
        }


        public AssetBundle assetbundle
        {
            get
            {
                return _assetbundle;
            }
            set
            {
                _assetbundle = value;
                // Assigning a non-null bundle marks the wrapper done; assigning null leaves the
                // flag as it was.
                if (_assetbundle != null)
                {
                    _isDone = true;
                }
            }
        }

        public AssetBundleCreateRequest abRequest
        {
            get
            {
                return _abRequest;
            }
            set
            {
                _abRequest = value;
            }
        }

        public string[] childList
        {
            get
            {
                return _childList;
            }
            set
            {
                _childList = value;
            }
        }


        public Object GetMainAsset()
        {
            // Loads and caches the bundle's first listed asset, so later calls return the cache;
            // it needs a loaded bundle, and an empty bundle logs an error and returns null.
            if (_object == null)
            {
                if (_assetbundle.GetAllAssetNames().Length > 0)
                {
                    _object = _assetbundle.LoadAsset(_assetbundle.GetAllAssetNames()[0]);
                }
                else
                {
                    Debug.LogError("资源没有数据");
                }
            }
            return _object;
        }

        //实例化asset
        public Object GetAssetByName(string assetFullname, System.Type type)
        {
            Object asset = null;
            // The type is matched by its short name; sprites try the generic Sprite load first,
            // and every type then falls back to a load by the requested type.
            if (type.Name == "Sprite")
            {
                // Names are lowercased because bundles store asset paths in lower case, so
                // 'UI/Icon.png' is looked up as 'ui/icon.png'.
                asset = _assetbundle.LoadAsset<Sprite>(assetFullname.ToLower());
            }

            if (asset == null)
            {
                asset = _assetbundle.LoadAsset(assetFullname.ToLower(), type);
            }

            // Both loads missing logs the bundle and asset names and returns null.
            if (asset == null)
            {
                Debug.LogError("GetAssetByName===" + this._abname + "的AB实例化资源没有》》" + assetFullname);
            }

            return asset;
        }

        public void Destory()
        {
            //AB load or not ,will remove all Asset.This is dispatcher.so little care.
            _isDone = false;
            //remove self
            _object = null;
            // Dropping the request matters because isDone would otherwise keep reporting the
            // request's state over the cleared flag.
            _abRequest = null;
            _async = null;
            if (_assetbundle != null)
            {
                // Unload(false) leaves assets already loaded from this bundle alive.
                _assetbundle.Unload(false);
                _assetbundle = null;
            }
            _childList = null;
        }
    }

}
