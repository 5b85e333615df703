/*
 * Holds two roots for the read-only streaming assets and builds bundle paths under them.
 * STREAMING_WWW_ASSETS_PATH is a URL-style root and STREAMING_FILE_ASSETS_PATH a file-style one,
 * and the two differ only on Android, where both point inside the package. InitStreamPath must run
 * first, since both roots stay null until it does. On Android, existence checks use
 * FileUtil.APKFileExist instead of File.Exists.
 */
using System.IO;
using UnityEngine;

namespace DOE {
	
	/// <summary>
	/// 流资源路径
	/// </summary>
	public class StreamingFileUtil
	{
		public static string STREAMING_WWW_ASSETS_PATH;
		public static string STREAMING_FILE_ASSETS_PATH;
 
		public static void InitStreamPath()
		{
			if (Application.platform == RuntimePlatform.OSXEditor ||
				Application.platform == RuntimePlatform.OSXPlayer ||
			    Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer)
			{
				STREAMING_WWW_ASSETS_PATH = PathUtil.Combine(Application.dataPath,"StreamingAssets");
				STREAMING_FILE_ASSETS_PATH = STREAMING_WWW_ASSETS_PATH;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				STREAMING_WWW_ASSETS_PATH = PathUtil.Combine(Application.dataPath,"Raw");
				STREAMING_FILE_ASSETS_PATH = STREAMING_WWW_ASSETS_PATH;
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				// The URL form uses dataPath!/assets, while the file form dataPath!assets is the
				// prefix that FileUtil.APKFileExist strips from names.
				STREAMING_WWW_ASSETS_PATH = ("jar:file://" + Application.dataPath +"!/"+ "assets");
				STREAMING_FILE_ASSETS_PATH = Application.dataPath+"!assets";
			}
			else
			{
				// Any other platform uses a config folder under dataPath.
				STREAMING_WWW_ASSETS_PATH = PathUtil.Combine(Application.dataPath,"config");
				STREAMING_FILE_ASSETS_PATH = STREAMING_WWW_ASSETS_PATH;
			}
		}

		public static string GetWWWStreamFilePath(string filename)
		{
			if (string.IsNullOrEmpty(filename))
			{
				return STREAMING_WWW_ASSETS_PATH;
			}
			return PathUtil.Combine(STREAMING_WWW_ASSETS_PATH, filename);
		}
		
		public static string GetABPath(string filename)
        {
			string resultPath = PathUtil.URL_COMPRESS_NAME;
			if (!string.IsNullOrEmpty(filename))
			{
				resultPath = PathUtil.Combine(resultPath, filename);
			}
            return GetFileStreamFilePath(resultPath);
        }

		/// <summary>
		/// Returns an empty string when the bundle is not found in the streaming assets.
		/// </summary>
		public static string GetStreamPath(string abName)
		{
			string path = GetABPath(abName);
			if(!IsExist(path)) {
				return string.Empty;
			}
			
			return path;
		}


		public static string GetFileStreamFilePath(string filename)
		{
			if (string.IsNullOrEmpty(filename))
			{
				return STREAMING_FILE_ASSETS_PATH;
			}
			
			string resultPath = PathUtil.Combine(STREAMING_FILE_ASSETS_PATH, filename);
			return  resultPath;
		}

		public static bool IsExistFile(string abName)
		{
			string path = GetABPath(abName);
			// PredefineUtil.Platform returns the Android id, so this check goes through the
			// package entry lookup.
			if (PredefineUtil.Platform == NetMcoder.PlatformID.ANDROID)
			{
				return FileUtil.APKFileExist(path);
			}
			return File.Exists(path);
		}
		
		//判断文件存在,使用绝对路径
		public static bool IsExist(string fileName)
		{
			switch (PredefineUtil.Platform)
			{
				case NetMcoder.PlatformID.ANDROID:
					return FileUtil.APKFileExist(fileName);
				default:
					return File.Exists(fileName);
			}
		}
	}

}
