/*
 * Resolves, checks, reads, writes and deletes files under the persistent data folder, whose root
 * is held in PERSISTENT_ASSETS_PATH. InitPersistentPath sets that root from
 * Application.persistentDataPath and creates the bundle folders, so it must run before the path
 * helpers, since the root stays null until then. Bundle paths take the form
 * root/URL_COMPRESS_NAME/name.
 */
using System.IO;
using UnityEngine;

namespace DOE {

	/// <summary>
	/// 持久化路径
	/// </summary>
	public class PersistentFileUtil
	{
		public static string PERSISTENT_ASSETS_PATH;

		// AB资源包压缩路径
		private static string COMPRESS_PATH = PERSISTENT_ASSETS_PATH + "/" + PathUtil.URL_COMPRESS_NAME;

		// AB资源包解压路径
		private static string UN_COMPRESS_PATH = PERSISTENT_ASSETS_PATH + "/" + PathUtil.URL_UNCOMPRESS_NAME;

		/// <summary>
		/// 初始化持久化路径
		/// </summary>
		public static void InitPersistentPath()
		{
			PERSISTENT_ASSETS_PATH = Application.persistentDataPath;
			InitDirectory();
		}


		/// <summary>
		/// Creates the compress and uncompress bundle folders under the persistent root. A folder
		/// that already exists is left alone.
		/// </summary>
		private static void InitDirectory(){
			string compressPath = PERSISTENT_ASSETS_PATH + "/" + PathUtil.URL_COMPRESS_NAME;
			if (!Directory.Exists(compressPath))
				Directory.CreateDirectory(compressPath);
			
			string uncompressPath = PERSISTENT_ASSETS_PATH + "/" + PathUtil.URL_UNCOMPRESS_NAME;
			if (!Directory.Exists(uncompressPath))
				Directory.CreateDirectory(uncompressPath);
		}
			
		/// <summary>
		/// Returns an empty string when the file is absent, while GetABName builds the same path
		/// without checking.
		/// </summary>
		public static string GetABPath(string name)
		{
			string resultPath = PathUtil.URL_COMPRESS_NAME;
			if (!string.IsNullOrEmpty(name))
			{
				resultPath = PathUtil.Combine(resultPath, name);
			}
			return GetPersistentFilePath(resultPath);
		}

		public static string GetABName(string name)
		{
			string resultPath = PathUtil.URL_COMPRESS_NAME;
			if (!string.IsNullOrEmpty(name))
			{
				resultPath = PathUtil.Combine(resultPath, name);
			}
			string path = PERSISTENT_ASSETS_PATH != null ? PathUtil.Combine(PERSISTENT_ASSETS_PATH, resultPath) : resultPath;
			return path;
		}

		public static string GetPersistentFilePath(string filePath)
		{
			// The relative filePath goes to IsExistFile, which joins it to the root, so the file
			// at path is the one tested.
			string path = PERSISTENT_ASSETS_PATH != null ? PathUtil.Combine(PERSISTENT_ASSETS_PATH, filePath) : filePath;
			if (!IsExistFile(filePath))
			{
				return string.Empty;
			}
			return path;
		}

		// 判断是否已经存在该文件
		public static bool IsExistFile(string filePath)
		{
			// A path that already contains the root string is used as given, and any other path is
			// treated as relative to the root.
			string path = filePath;
			if (!filePath.Contains(PERSISTENT_ASSETS_PATH))
			{
				path = Path.Combine(PERSISTENT_ASSETS_PATH, filePath);
			}
			return File.Exists(path);
		}

		// 删除文件
		public static void DeleteFile(string filePath)
		{
			// Deletes a folder with everything in it, or a single file; a path that does not exist
			// is ignored.
			string path = PERSISTENT_ASSETS_PATH + "/" + filePath;
			if (Directory.Exists(path))
			{
				Directory.Delete(path, true);
			}
			else if (File.Exists(path))
			{
				File.Delete(path);
			}
		}

		// 读取文件信息
		public static string ReadFile(string filePath, bool isAllPath)
		{
			// When isAllPath is true, filePath gets the root put in front of it; when false, it is
			// used as given.
			string path = filePath;
			if (isAllPath)
			{
				path = PERSISTENT_ASSETS_PATH + "/" + filePath;
			}
			return File.ReadAllText(path);
		}

		// 写入文件信息
		public static void WriteFile(string filePath, byte[] fileData)
		{
			// Write failures are only logged as warnings, so callers are not told that nothing was
			// written.
			try
			{
				File.WriteAllBytes(filePath, fileData);
			}
			catch (System.Exception e)
			{
				Debug.LogWarning("writeFile error: " + e.Message);
			}
		}

		// 写入文件信息
		public static void WriteFile(string path, string fileData)
		{ 
			try { 
				File.WriteAllText(path, fileData); 
			}
			catch (System.Exception e){ 
				Debug.LogWarning("writeFile error: " + e.Message); 
			}
		}
	}

}
