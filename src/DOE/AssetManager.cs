/*
 * Resolves short asset names to a bundle file and a full asset path using map files that init
 * reads. It then loads the asset from AssetBundles in bundle mode or straight from disk paths
 * through FileUtil otherwise. init must run first: it reads asset.txt and init.txt, loads the
 * manifest in bundle mode, and finds the sibling AssetsCache. Loading a bundle also loads its
 * manifest dependencies. Bundles not pinned by CacheBundle are unloaded right after the asset is
 * taken, and loaded assets and sprite sheets go into AssetsCache.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DOE
{
	// 单例的资源加载器
	// 统一的资源加载接口
	public class AssetManager : MonoBehaviour
	{
		/// <summary>
		/// Bundles pinned by CacheBundle; ClearLoadBundle skips these, so they stay loaded between
		/// calls.
		/// </summary>
		private Dictionary<string, AssetBundle> bundlesCache = new Dictionary<string, AssetBundle>();
		private Dictionary<string, UnityEngine.Object> assetsCache = new Dictionary<string, UnityEngine.Object>();

		private bool bundleMode;
		private string outpath;
		private string mappath;
		/// <summary>
		/// Maps an original full name back to its short asset name, the reverse of
		/// fullAssetNameMap; GetFileAlias reads it.
		/// </summary>
		private Dictionary<string, string> fileMap    = new Dictionary<string, string>();
		/// <summary>
		/// Maps a short asset name to the bundle file that holds it.
		/// </summary>
		private Dictionary<string, string> assets2BundleMap = new Dictionary<string, string>();
		/// <summary>
		/// Keyed by the part of a bundle file name before the first '#', for example "ui" for
		/// "ui#x1"; the first full name seen for that prefix is kept.
		/// </summary>
		private Dictionary<string, string> bundlesShortName = new Dictionary<string, string>();
		/// <summary>
		/// Maps a short asset name to its full path, which is used both to load the asset and as
		/// its AssetsCache key.
		/// </summary>
		private Dictionary<string, string> fullAssetNameMap = new Dictionary<string, string>();
		/// <summary>
		/// Every bundle read from file with cached=true is recorded here until ClearLoadBundle drops
		/// it; a file that fails to load is not. OnDestroy unloads all of them with their loaded objects.
		/// </summary>
		private Dictionary<string, AssetBundle> bundlesLoaded    = new Dictionary<string, AssetBundle>();
		/// <summary>
		/// Assigned only in bundle mode; LoadBundleDependencies reads dependencies from it.
		/// </summary>
		private AssetBundleManifest manifest;
		private string fileMapName = "asset.txt";
		private Dictionary<string, int> sizeMap = new Dictionary<string, int>();

		private AssetsCache assetCache = null;
		private string outBundleAlias = "00000000000000000000000000000000";

		#region private method
		/// <summary>
		/// In bundle mode every asset of assetType in the whole bundle is returned and
		/// fullAssetName is only logged; otherwise everything at that path is loaded.
		/// </summary>
		private UnityEngine.Object[] _LoadAllAssets(AssetBundle bundle, string fullAssetName, Type assetType)
		{
			if(null == assetType)
				assetType = typeof(UnityEngine.Object);

			Debug.LogFormat("load assets:{0}", fullAssetName);
			if(bundleMode)
			{
				UnityEngine.Object[] objs = bundle.LoadAllAssets(assetType);
				return objs;
			}
			else
			{
				UnityEngine.Object[] objs = FileUtil.LoadAllAssetsAtPath(fullAssetName, assetType);
				return objs;		
			}
		}

		/// <summary>
		/// Outside bundle mode the bundle argument is ignored, so callers pass null.
		/// </summary>
		private UnityEngine.Object _LoadAsset(AssetBundle bundle, string fullAssetName, Type assetType)
		{
			if(null == assetType)
				assetType = typeof(UnityEngine.Object);

			Debug.LogFormat("load assets:{0}", fullAssetName);
			
			if(bundleMode)
			{
				UnityEngine.Object asset = bundle.LoadAsset(fullAssetName, assetType);
				return asset;
			}
			else
			{
				UnityEngine.Object asset = FileUtil.LoadAssetAtPath(fullAssetName, assetType);
				return asset;
			}
		}

		#endregion

		public void init()
		{
            bundleMode = PredefineUtil.IsBundleLoad;
			outpath = Application.dataPath+"/Out";
			mappath = Application.dataPath+"/Resources/data";
			
			// Both map files merge into the same dictionaries; for a repeated asset name, init.txt
			// overwrites asset.txt, but bundlesShortName keeps its first entry.
			loadMapInfo(fileMapName);
			loadMapInfo("init.txt");
			
			if(bundleMode)
			{
				// Read with cached=false, so it is never recorded in bundlesLoaded; Unload(false)
				// frees the bundle but keeps the manifest object already taken from it.
				AssetBundle bundleManifest = LoadBundleFromFile(outBundleAlias, false);
				manifest = bundleManifest.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
				bundleManifest.Unload(false);
			}
			// Must be on the same GameObject, because LoadAsset and LoadSpriteSheet use assetCache
			// without a null check.
			assetCache = GetComponent(typeof(AssetsCache)) as AssetsCache;
		}

		/// <summary>
		/// Only a non-null bundle loaded with cached=true is recorded; Dictionary.Add throws on a
		/// name already recorded, so callers try GetBundleFromCache first.
		/// </summary>
		public AssetBundle LoadBundleFromFile(string bundleFileName, bool cached = true)
		{
			AssetBundle bundle = FileUtil.LoadBundle("AB/" + bundleFileName);
			Debug.Log("Load bundle from file:" + bundleFileName);
			
			if(cached && bundle)
				bundlesLoaded.Add(bundleFileName, bundle);
			return bundle;
		}

		// 不是所有的bundle在一开始被加载过就会 缓存在这里
		// 所谓的缓存 就是不会在用户反复调用加载方法的时候，重新解压
		private AssetBundle GetBundleFromCache(string bundleName)
		{
			// Pinned bundles are checked before temporarily loaded ones.
			if(bundlesCache.ContainsKey(bundleName))
				return bundlesCache[bundleName];
			
			if(bundlesLoaded.ContainsKey(bundleName))
				return bundlesLoaded[bundleName];	
				
			return null;	
		}	

		// 注意这里需要保存被加载过的bundle
		// 这里一定会加载依赖的bundle(如果没有被预先缓存的话),返回的是自身和依赖关系的字典
		private Dictionary<string, AssetBundle> LoadBundleDependencies(string bundleName)
		{
			// Each dependency is reused from cache or loaded from file, and one that fails to load
			// is left out; the result always holds bundleName itself as a key.
			string[] dependencies = manifest.GetAllDependencies(bundleName);		
			Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
			if(null != dependencies)
			{
				int dLength = dependencies.Length;
				for(int i = 0; i <= dLength - 1; ++i)
				{
					string d = dependencies[i];
					// 本身自己被当做依赖传进来了
					if(d == bundleName)
						continue;	
						
					AssetBundle dependBundle = null;						
					dependBundle = GetBundleFromCache(d);
					if(null == dependBundle)
						dependBundle = LoadBundleFromFile(d);
						
					if(dependBundle)
						bundles.Add(d, dependBundle);
				}
			}	
			
			AssetBundle bundle = GetBundleFromCache(bundleName);	
			if(null == bundle)
				bundle = LoadBundleFromFile(bundleName);	
			// 自己也添加进去
			bundles.Add(bundleName, bundle);			

			return bundles;	
		}

		/// <summary>
		/// Unload(false) releases the bundle data but keeps assets already loaded from it. For
		/// example, an asset in bundle a with dependency b, neither pinned, leaves both a and b
		/// unloaded afterwards.
		/// </summary>
		private void ClearLoadBundle(Dictionary<string, AssetBundle> bundles)
		{
			foreach(KeyValuePair<string, AssetBundle> p in bundles)
			{
				//  只是临时加载了而已  清理掉
				if(!bundlesCache.ContainsKey(p.Key))
				{
					bundlesLoaded.Remove(p.Key);					
					p.Value.Unload(false);
					Debug.Log("unload bundle:" + p.Key);
				}
			}
		}	

		/// <summary>
		/// fn runs before this method returns, which lets LoadAsset and LoadAllAssets read the
		/// value set inside their callback right after the call.
		/// </summary>
		public void LoadBundle(string bundleFileName, Action<AssetBundle, Dictionary<string, AssetBundle>> fn)
		{
			Dictionary<string, AssetBundle> bundles = LoadBundleDependencies(bundleFileName);
			AssetBundle bundle = null;
			if(bundles.ContainsKey(bundleFileName))
				bundle = bundles[bundleFileName];

			fn(bundle, bundles);
		}    

		/// <summary>
		/// Pins a bundle by its short name so later loads reuse it; this does nothing outside
		/// bundle mode. With cacheDenpend, every bundle in the dependency map is pinned too.
		/// </summary>
		public void CacheBundle(string shortName, bool cacheDenpend = false)
		{
			if(!bundleMode)
				return;
			string fileName = null;
			bool ok = bundlesShortName.TryGetValue(shortName, out fileName);
			if(bundlesCache.ContainsKey(fileName))
			{
				Debug.Log("this bundle already cached:" + fileName);
				return;
			}

			if(cacheDenpend)
			{
				// 一条路预先都载入
				LoadBundle(fileName, (AssetBundle bundle, Dictionary<string, AssetBundle> bundles) =>{
					foreach(KeyValuePair<string, AssetBundle> p in bundles)
					{
						if(!bundlesCache.ContainsKey(p.Key))
							bundlesCache.Add(p.Key, p.Value);
					}
				});
			}
			else
			{
				AssetBundle bundle = GetBundleFromCache(fileName);	
				if(null == bundle)
					bundle = LoadBundleFromFile(fileName);	
				bundlesCache.Add(fileName, bundle);
			}
		} 

		/// <summary>
		/// Returns null when the name is not in fileMap.
		/// </summary>
		public string GetFileAlias(string filename)
		{
			string filealias = null;
			bool ok = fileMap.TryGetValue(filename, out filealias);
			return filealias;
		}

		/// <summary>
		/// Each line is split on ':' into five fields: short name, bundle file, full name, an
		/// integer length and one more. The loop walks the flat array five entries at a time, and
		/// int.Parse throws if the length field is not numeric.
		/// </summary>
		private void loadMapInfo(string mapFileName)
		{
			byte[] bytes = null;
			if(bundleMode)
			{
				bytes = FileUtil.ReadFile("bin/" + mapFileName);	
			}
			else
			{
				bytes = FileUtil.ReadExternFile(mappath + "/" + mapFileName);
			}
			string[] lines = FileUtil.GetFileTextLines(bytes);
			string[] array = FileUtil.SplitTextLines(lines, ":", 5);
			for(int i = 0; i <= array.Length - 1; i += 5)
			{
				string assetName = array[i];
				string bundleName = array[i + 1];
				string originalName = array[i + 2];
				int fileLength = int.Parse(array[i + 3]);
				
				assets2BundleMap[assetName] = bundleName;
				string[] p = null;
				p = bundleName.Split(new char[]{'#'});
				if(!bundlesShortName.ContainsKey(p[0]))
					bundlesShortName[p[0]] = bundleName;
				fullAssetNameMap[assetName] = originalName;
				fileMap[originalName] = assetName;
			}
		}

		/// <summary>
		/// A null asset makes Object.Instantiate throw.
		/// </summary>
		public UnityEngine.Object Instantiate(string prefabName, Type type  = null)
		{
			if(null == type)
				type = typeof(UnityEngine.Object);
			UnityEngine.Object asset = LoadAsset(prefabName, type);
			UnityEngine.Object go = UnityEngine.Object.Instantiate(asset);

			return go;
		}

		/// <summary>
		/// The lookup order is AssetsCache by full name, then disk or bundle. In bundle mode the
		/// asset is cached only when its bundle is pinned, while file mode always caches it.
		/// </summary>
		public UnityEngine.Object LoadAsset(string assetName, Type assetType = null)
		{
			if(null == assetName)
				return null;
			if(null == assetType)
				assetType = typeof(UnityEngine.Object);

			string bundleName = null;
			// 这里不需要再一次加载bundle
			string fullAssetName = null;
			// 就是一个简单的文本映射
			bool ok1 = assets2BundleMap.TryGetValue(assetName, out bundleName);
			bool ok2 = fullAssetNameMap.TryGetValue(assetName, out fullAssetName);
			UnityEngine.Object asset = assetCache.GetAsset(fullAssetName);
			if(asset != null)
			{
				return asset;
			}

			if(bundleMode)
			{
				this.LoadBundle(bundleName, (AssetBundle bundle, Dictionary<string, AssetBundle> bundles) =>{
					asset = _LoadAsset(bundle, fullAssetName, assetType);
					ClearLoadBundle(bundles);
				});
				
				// 这样可能会不正确 因为有可能这个bundle根本没有被cache过
				if(bundlesCache.ContainsKey(bundleName))
				{
					assetCache.CacheAsset(fullAssetName, asset);
				}
			}
			else
			{
				asset = _LoadAsset(null, fullAssetName, assetType);
				assetCache.CacheAsset(fullAssetName, asset);
			}
			
			return asset;
		}

		/// <summary>
		/// Unlike LoadAsset, this never checks or fills AssetsCache; LoadSpriteSheet does that for
		/// sprite sheets.
		/// </summary>
		public UnityEngine.Object[] LoadAllAssets(string assetName, Type type)
		{
			if(null == type)
				type = typeof(UnityEngine.Object);

			string bundleName = null;
			// 这里不需要再一次加载bundle
			string fullAssetName = null;
			// 就是一个简单的文本映射
			bool ok1 = assets2BundleMap.TryGetValue(assetName, out bundleName);
			bool ok2 = fullAssetNameMap.TryGetValue(assetName, out fullAssetName);

			UnityEngine.Object[] assets = null;
			if(bundleMode)
			{
				this.LoadBundle(bundleName, (AssetBundle bundle, Dictionary<string, AssetBundle> bundles) =>{
					assets = _LoadAllAssets(bundle, fullAssetName, type);
					ClearLoadBundle(bundles);
				});
			}
			else
			{
				assets = _LoadAllAssets(null, fullAssetName, type);
			}
			return assets;
		}

        /// <summary>
        /// The first two characters of each object name are dropped before comparing, so "s_hero"
        /// matches "hero". The first match that is a Sprite wins, and a name shorter than two
        /// characters throws.
        /// </summary>
        public Sprite LoadSpriteFromSheet(string spriteSheet, string spriteName)
		{
			UnityEngine.Object[] objs = LoadSpriteSheet(spriteSheet);
			Sprite sprite = null;
			for(int i = 0; i < objs.Length; ++i)
			{
				string name = objs[i].name.Substring(2);
				if(name == spriteName)
				{
					sprite = objs[i] as Sprite;
					if(sprite != null)
						break;
				}
			}
			return sprite;
		}

		/// <summary>
		/// A null result is stored as well, so each later call loads the sheet again and cannot
		/// replace that entry.
		/// </summary>
		public UnityEngine.Object[] LoadSpriteSheet(string spriteSheet)
		{
			UnityEngine.Object[] sprites = assetCache.GetAssets(spriteSheet);
			if(null == sprites)
			{
				sprites = LoadAllAssets(spriteSheet, typeof(Sprite));		
				// 这个会重复进来
				System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
				Debug.Log(st.ToString());
				assetCache.CacheAssets(spriteSheet, sprites);
			}
			return sprites;	
		}
		
		/// <summary>
		/// Throws NullReferenceException when the asset is missing or not a TextAsset.
		/// </summary>
		private byte[] LoadBytes(string assetName)
		{
			TextAsset asset = LoadAsset(assetName, typeof(TextAsset)) as TextAsset;
			return asset.bytes;	
		}
		
		// text and binary
		private string LoadText(string assetName)
		{
			TextAsset asset = LoadAsset(assetName, typeof(TextAsset)) as TextAsset;
			return asset.text;
		}

		/// <summary>
		/// Unload(true) also destroys objects loaded from these bundles; pinned bundles read from
		/// file are recorded here as well, so they are unloaded too.
		/// </summary>
		private void OnDestroy()
		{
			foreach(KeyValuePair<string, AssetBundle> p in bundlesLoaded)
			{
				p.Value.Unload(true);
				Debug.Log("unload bundle(true):" + p.Key);
			}
		}
	}
}
