/*
 * Holds path constants and fixed file names for resource data, plus Combine, which the DOE path
 * helpers use to join paths with forward slashes. The manifest properties point to one manifest
 * file in three places: the temporary cache, the streaming assets and the persistent folder.
 */
using UnityEngine;
using System.IO;

public class PathUtil
{
	public static string DATA_PATH = Application.dataPath + @"/AllResources/data";

	public static string ASSET_CONFIG = Application.dataPath + @"/Resources/data/asset.txt";

	public static string INIT_CONFIG = Application.dataPath + @"/Resources/data/init.txt";

	public static string VERSION_CONFIG = Application.dataPath + @"/Resources/data/version.txt";

	public static string ATALTS_CONFIG = Application.dataPath + @"/ResLib/outdata/atlas.txt";

	public static string HOT_CONFIG = Application.dataPath + @"/Resources/data/hot.txt";

	public static string HOT = Application.dataPath + @"/Export/Hot";

	public static string Combine (string path1, string path2)
	{
		// An empty path1 is only logged; Path.Combine then returns path2 unchanged, and throws if
		// path1 is null.
		if (string.IsNullOrEmpty (path1)) {
			Debug.Log ("PathUtil>>Combine>>path1======================为空>>path2==" + path2);
		}
		string path = Path.Combine (path1, path2);
		// Every separator comes out as /, so "a\b" joined with "c" gives "a/b/c".
		return path.Trim ().Replace (@"\", "/");
	}

	public static string GetResourcesPath (string fileName)
	{
		string resourcesPath = Path.Combine (Application.dataPath, "Resources");
		if (string.IsNullOrEmpty (resourcesPath)) {
			return resourcesPath;
		}
		return Path.Combine (resourcesPath, fileName);
	}

    public static string RESOURCES_DATA_NAME{get{return "data";}}

    public static string INIT_BNAME{get{return "1111111111111111111111111111111.bytes";}}
	public static string INIT_NAME{ get { return "init.txt"; } }
	public static string ASSET_NAME{ get { return "asset.txt"; } }

	/// <summary>
	/// Both names are the same, so compressed and uncompressed bundles share one folder.
	/// </summary>
	public static string URL_COMPRESS_NAME{ get { return "AB"; } }
	public static string URL_UNCOMPRESS_NAME{ get { return "AB"; } }
	public static string MANIFEST_NAME{ get { return "00000000000000000000000000000000"; } }

    /// <summary>
    /// OUT_PATH is a folder named after the manifest, so PATH_MANIFEST_TEM puts the manifest file
    /// inside a folder of the same name in the temporary cache.
    /// </summary>
    public static string OUT_PATH { get { return Combine(Application.temporaryCachePath, MANIFEST_NAME); } }

    public static string PATH_MANIFEST_TEM { get { return Combine(OUT_PATH, MANIFEST_NAME); } }
    public static string PATH_MANIFEST_STR { get { return DOE.StreamingFileUtil.GetABPath(MANIFEST_NAME); } }
	public static string PATH_MANIFEST_PRE { get { return DOE.PersistentFileUtil.GetABPath (MANIFEST_NAME); } }

	public static string SCRIPT_NAME { get { return "script.assetsbundle"; } }
    public static string SCRIPT_BUNDLE_NAME { get { return LuaFramework.AssetMgr.GetInitBundlePath(SCRIPT_NAME); } }
}
