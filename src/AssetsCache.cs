/*
 * Holds loaded Unity objects in memory so they are not loaded again. There are three maps: one of
 * single assets by name, one of asset arrays by name, and one per bundle. CacheBundle fills the
 * per-bundle map and the single-asset map together. In every map the first value stored under a
 * name is kept, and later stores under that name are ignored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class AssetsCache : MonoBehaviour
{
    /// <summary>
    /// Keyed by bundle name; a key here means CacheBundle has already expanded that bundle, which
    /// is what isBundleLoaded checks.
    /// </summary>
    protected Dictionary<string, Dictionary<string, UnityEngine.Object>> caches = new Dictionary<string, Dictionary<string, UnityEngine.Object>>();
    // 比较粗暴啊
    protected Dictionary<string, UnityEngine.Object> cacheAssets = new Dictionary<string, UnityEngine.Object>();
    protected Dictionary<string, UnityEngine.Object[]> cacheAssetSet= new Dictionary<string, UnityEngine.Object[]>();

    public AssetsCache()
    {
    }

    /// <summary>
    /// A null asset can be stored; GetAsset then returns null, the same result as a missing name.
    /// </summary>
    public void CacheAsset(string assetName, UnityEngine.Object asset)
    {
        if(cacheAssets.ContainsKey(assetName))
            return;
        cacheAssets.Add(assetName, asset);    
    }

    /// <summary>
    /// If the stored array is null, GetAssets returns null, so callers treat the name as uncached
    /// while this method keeps ignoring new arrays for it.
    /// </summary>
    public void CacheAssets(string assetName, UnityEngine.Object[] assets)
    {
        if(cacheAssetSet.ContainsKey(assetName))
            return;
        cacheAssetSet.Add(assetName, assets);
    }

    public UnityEngine.Object GetAsset(string assetName)
    {
        if(!cacheAssets.ContainsKey(assetName))
            return null;
        return cacheAssets[assetName];    
    }

    public UnityEngine.Object[] GetAssets(string assetName)
    {
        if(!cacheAssetSet.ContainsKey(assetName))
            return null;
        return cacheAssetSet[assetName];
    }

    /// <summary>
    /// Loads every asset in the bundle up front on the first call for bundleName; later calls with
    /// that name do nothing, even with a different bundle.
    /// </summary>
    public void CacheBundle(string bundleName, AssetBundle bundle)
    {
        Dictionary<string, UnityEngine.Object> _caches = null;
        if(!caches.TryGetValue(bundleName, out _caches))
        {
            _caches = new Dictionary<string, UnityEngine.Object>();
            caches.Add(bundleName, _caches);
            // The full asset paths from the bundle become keys in the flat map as well, so
            // GetAsset finds them only under those paths.
            foreach(string assetPath in bundle.GetAllAssetNames())
            {
                UnityEngine.Object asset = bundle.LoadAsset(assetPath);
                _caches.Add(assetPath, asset);
                CacheAsset(assetPath, asset);
            }
        }
    }

    /// <summary>
    /// True only after CacheBundle has run for this name; it does not check whether the bundle
    /// itself is still loaded.
    /// </summary>
    public bool isBundleLoaded(string bundleName)
    {
        Dictionary<string, UnityEngine.Object> _caches = null;
        if(caches.TryGetValue(bundleName, out _caches))
        {
            return true;
        }
        return false;
    }
}
