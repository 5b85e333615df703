/*
 * Finds and reads resource files, looking first in the persistent data folder and otherwise inside
 * the packaged data at Application.dataPath. Inside the package, Java calls through
 * AndroidJavaObject return an entry's byte offset and length, and ReadExternFile then reads that
 * range straight from the package file. A Java zip reader is kept in static fields and reused
 * while callers keep asking for the same package path. The text helpers split a byte buffer into
 * lines and the lines into tokens, as InitFileUtil does with its table.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;

namespace DOE {
	public class FileUtil
	{ 
		private static List<string> bunldleSearchDirs = new List<string>();

		/// <summary>
		/// Package path that cachedZipFile was opened on; asking for a different path disposes the
		/// old reader and opens a new one.
		/// </summary>
		private static string lastZipFilePath = null; 
		private static AndroidJavaObject cachedZipFile = null;

		public object InputStream{ get; private set;}

		public static UnityEngine.Object LoadAssetAtPath(string assetPath, System.Type t)
		{
			return null;
		}

		public static UnityEngine.Object[] LoadAllAssetsAtPath(string assetPath, System.Type t)
		{
			return null;
		}

		public static bool APKFileExist (string filename)
		{
			long offset=0,length=0;
			// Strips the file-style streaming root so the name is relative to the package's assets
			// folder; for example, "dataPath!assets/AB/x" becomes "AB/x".
			string newFilename = filename.Replace("\\","/").Replace(StreamingFileUtil.STREAMING_FILE_ASSETS_PATH+"/",string.Empty);
			return GetAPKFileOffsetLength (Application.dataPath, newFilename, out offset, out length);
		}

		public static bool GetAPKFileOffsetLength(string zipFilePath, string fileName, out long offset, out long length)
		{
			offset = 0;
			length = 0;
			try{
				AndroidJavaObject javaObj;
				// Paths ending in apk are looked up with the current activity's
				// AssetManager.openFd; any other path is opened with ZipResourceFile and the name
				// is looked up under assets/.
				if(zipFilePath.EndsWith("apk")){
					using( var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer") ) {
						using( var ca = up.GetStatic<AndroidJavaObject>("currentActivity") ) {
							using( var assetManager = ca.Call<AndroidJavaObject>("getAssets") ) {
								javaObj = assetManager.Call<AndroidJavaObject>("openFd", fileName);	
							}
						}
					}		
				}else{
					if (lastZipFilePath != zipFilePath || cachedZipFile == null) { 
						lastZipFilePath = zipFilePath; 
						if( cachedZipFile != null ) {
							cachedZipFile.Dispose();
							cachedZipFile = null;
						}
						cachedZipFile = new AndroidJavaObject("com.android.vending.expansion.zipfile.ZipResourceFile", zipFilePath);
					}
					javaObj = cachedZipFile.Call<AndroidJavaObject>("getAssetFileDescriptor", ("assets/" + fileName));
				}
				
				// A null wrapper and a wrapper around a null Java reference both mean the entry is
				// missing. A zero length also returns false, so an empty entry counts as missing.
				if(javaObj!=null){
					if( javaObj.GetRawObject() != IntPtr.Zero ) {
						offset = javaObj.Call<long>("getStartOffset");
						length = javaObj.Call<long>("getLength");
						javaObj.Dispose();
						javaObj = null; 
						if (length > 0)
							return true;
						else 
							return false;
					}
					else{
						javaObj.Dispose();
						javaObj = null; 
						return false;
					}
				}
				else{
					return false;
				}			
			}
			catch (System.Exception e){
				// Any failure in the Java calls is reported as false rather than thrown.
				return false;
			}
		}
			
		public static string PersistentFullPath(string filename)
		{
			// Returns null when the file is missing, and LoadBundle and ReadFile take that as the
			// signal to fall back to the package.
			string path = Application.persistentDataPath + "/" + filename;
			if (File.Exists(path))
			{return path;}
			else 
			{
				Debug.LogWarning("InnerFullname not exist:" + path);
				return null;
			}
		}

		public static AssetBundle LoadBundleFromStreamingAsset(string filename)
		{
			// Uses the same dataPath!assets form that StreamingFileUtil sets as the Android file
			// root.
			string path = Application.dataPath + "!assets" + "/" + filename;
			var ab = AssetBundle.LoadFromFile(path);
			if (ab == null)
			{
				Debug.LogError("Cannot read inner file:" + filename);
				return null;
			}
			return ab;
		}

		public static byte[] ReadFileFromStreamingAsset(string filename)
		{
			long offset=0,length=0;
			// Reads length bytes from the package file itself, starting at the entry's offset.
			if(GetAPKFileOffsetLength(Application.dataPath, filename,out offset,out length))
				return ReadExternFile (Application.dataPath, offset, length);
			else{
				Debug.LogError ("Cannot read inner file:" + filename);
				return null;
			}
		}
			
		public static AssetBundle LoadBundle(string filename)
		{
			string fileFullname = null;
			fileFullname = PersistentFullPath(filename);
			if(fileFullname!=null)
				return AssetBundle.LoadFromFile (fileFullname);
			else
				return LoadBundleFromStreamingAsset (filename);			
		}

		public static byte[] ReadFile(string filename)
		{
			string fileFullname = PersistentFullPath (filename);
			if (fileFullname!=null){
				return ReadExternFile (fileFullname);
			}else{
				return ReadFileFromStreamingAsset (filename);
			}
		}

		/// <summary>
		/// A size of 0 means read to the end. An offset past the end is moved to the last byte, and
		/// a size that runs past the end is cut to what remains; for a 100-byte file, offset 90
		/// with size 20 reads bytes 90 to 99.
		/// </summary>
		public static byte[] ReadExternFile (string filename, long offset = 0, long size = 0)
		{

			using FileStream fs = File.Open (filename, FileMode.Open, FileAccess.Read, FileShare.Read);
			if (fs == null) {
				Debug.LogWarning ("Read File Failed:" + filename);
				return null;
			}
			if (offset > fs.Length)
				offset = fs.Length - 1;
			if (size == 0 || (offset + size) > fs.Length)
				size = fs.Length - offset;
			if (offset > 0) {
				fs.Seek (offset, SeekOrigin.Begin);
				Debug.LogFormat ("SEEK TO:{0}", offset);
			}
			// Size is 0 here for an empty file or when offset equals the file length, and the
			// method then returns null instead of an empty array.
			if (size == 0) {
				return null;
			}
			byte[] buffer = new byte[size];
			fs.Read (buffer, 0, (int)size);
			fs.Close ();
			fs.Dispose ();
			return buffer;
		}
			
		public static bool FileExist (string path){
			return File.Exists (path);
		}

		public static string GetFileText(string path){
			return File.ReadAllText(path);
		}

		//按行读取文件
		public static string[] GetFileTextLines(byte[] buffer)
		{
			List<string> result = new List<string>();
			// Peek returns -1 at the end of the stream, so empty lines are kept, but a trailing
			// newline adds no empty last entry.
			StreamReader sr =new StreamReader( new MemoryStream(buffer));
			while (sr.Peek()>=0){
				string line = sr.ReadLine();
				result.Add(line);
			}
			sr.Dispose();
			return result.ToArray();
		}

		//分割行
		public static string[] SplitTextLines(string[] lines,string token,int checkNum=0){
			if (lines == null) {
				return null;
			}
			List<string> result = new List<string>();
			foreach (var item in lines) {
				var spl = item.Split (token.ToCharArray ());
				if (spl.Length == 0) {
					continue;
				}
				if (checkNum > 0 && spl.Length != checkNum) {
					continue;
				}
				result.AddRange (spl);
			}
			return result.ToArray ();
		}
	}
}
