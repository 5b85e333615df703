/*
 * Holds three parsed manifests for one text: _abTextFile from the built-in text, _preTextFile from
 * the persistent copy and _wwwTextFile from the server text once it loads. Path lookups try the
 * persistent manifest first and fall back to the built-in one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DOE
{
	public class HABFile:HBaseFile
	{
		protected string _name;
		protected string _bundleName;

		protected ABTFile _abTextFile;
		protected ABTFile _preTextFile;
	    protected ABTFile _wwwTextFile;//配置表

		public HABFile (string sourceName,string url,string bundleName,Action<LuaInterface.LuaTable,bool> loadback,LuaInterface .LuaTable self) : base(sourceName,url, bundleName, loadback, self)
		{
			_name=sourceName;
			_bundleName=bundleName;
			_abTextFile = new ABTFile (_name, resTxt);
			_preTextFile = new ABTFile (_name, curTxt);
		}

		public Dictionary<string,string> bundleDownDic{get;protected set;}
		public Dictionary<string,DownTextVO> downTextDic{get;protected set;}
		

		public  void ResetPersistentFile()
		{

			ReReadFile ();
			// ReReadFile only refreshes curTxt, so the persistent manifest is rebuilt from it
			// here.
			_preTextFile = new ABTFile (_name, curTxt);
		}


		public DownTextVO getDownVO(string bundlename)
		{
			// Throws if the bundle is not a key.
			return downTextDic [bundlename];
		}


		public DownTextVO[] bundleDownList{get{return downTextDic.Values.ToArray();}}
		public string[] bundleDownLists {get{return downTextDic.Keys.ToArray();}}
		
		public string[] assetDownList {get{return bundleDownDic.Values.ToArray();}}

		protected override void backLoadFile ()
		{
			// Built before base.backLoadFile, so overrides that call this first, as AssetFile
			// does, can read it.
			_wwwTextFile = new ABTFile (_name, serverTxt);
			
			base.backLoadFile ();
		}


		public string GetBundlePath (string name)
		{
			string path = _preTextFile.GetBundlePath (name);
			if (string.IsNullOrEmpty (path)) 
				path = _abTextFile.GetBundlePath (name);

			return path;
		}

		public string GetFullPath (string name)
		{
			string path = _preTextFile.GetFullPath (name);
			if (string.IsNullOrEmpty (path))
				path = _abTextFile.GetFullPath (name);
			
			return path;
		}
	}
}
