/*
 * Builds lookup tables from the data/init text asset, where each line holds five colon-separated
 * fields: a resource name followed by its bundle path, runtime asset path, size and hot-update
 * state. Call InitPath before the getters, which return null until it has run.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DOE
{
	public class InitFileUtil
	{

        private static string[] textlines;

        /// <summary>
        /// key资源名，value所在的bundle包路径
        /// </summary>
        private static Dictionary<string, string> bundleMap;

        /// <summary>
        /// key资源名，value在运行时的资源路径：data/.../asset(.后缀)
        /// </summary>
        private static Dictionary<string, string> assetMap;

        /// <summary>
        /// key所属bundle，value大小
        /// </summary>
        private static Dictionary<string, string> sizeMap;

        /// <summary>
        /// key所属bundle，value状态(0:默认 需要下载,1：热更新包 需要下载,2：热更新资源 已下载)
        /// </summary>
        private static Dictionary<string, string> hotStateMap;

        /// <summary>
        /// 初始化路径表。
        /// </summary>
        public static void InitPath()
		{
            bundleMap = new Dictionary<string, string>();
            assetMap = new Dictionary<string, string>();
            sizeMap = new Dictionary<string, string>();
            hotStateMap = new Dictionary<string, string>();

            TextAsset ta = LuaFramework.AssetMgr.LoadAssetAtPath("data/init") as TextAsset;
            string[] lines = FileUtil.GetFileTextLines(ta.bytes);

            // Lines without exactly five fields are dropped, so the flat array can be read in
            // steps of five. Dictionary.Add throws on a repeated resource name, which leaves the
            // maps only partly filled.
            lines = FileUtil.SplitTextLines(lines,":",5);
            for (int i=0;i < lines.Length;i+=5){
                bundleMap.Add(lines[i], lines[i+1]);
                assetMap.Add(lines[i], lines[i+2]);
                sizeMap.Add(lines[i], lines[i+3]);
                hotStateMap.Add(lines[i], lines[i+4]);
			}
		}

        /// <summary>
        /// Once InitPath has run, a name that is not in the table throws KeyNotFoundException from
        /// the indexer instead of returning null.
        /// </summary>
        public static string GetBundlePath(string name)
		{
            if (bundleMap != null)
                return bundleMap[name];
			else 
				return null;
		}

        public static string GetFullPath(string name)
		{
            if (assetMap != null)
			    return assetMap[name];
			else
				return null;
		}
	}
}
