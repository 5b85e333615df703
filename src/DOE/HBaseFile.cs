/*
 * Keeps three versions of one text file: resTxt from the packaged TextFile, curTxt from the
 * persistent copy and serverTxt fetched from the url combined with the bundle name. StartLoadWWW
 * fetches the text through WAsset. TextBack stores the result, runs the backLoadFile hook for
 * subclasses and then calls the load callback with the self table and isBackParam. DownFile saves
 * serverTxt as the persistent copy.
 */
using System;
using System.IO;

namespace DOE
{
	public class HBaseFile
	{
		protected  TextFile _textFile;
		protected  Action<LuaInterface.LuaTable,bool> _loadBack;
		protected  LuaInterface.LuaTable _self;

		protected  string _url; 
		protected  string _bundlename; 

		protected  string persistentPath=string.Empty;


		public string serverTxt{ get;protected set;}
		public string resTxt{ get;protected set;}
		public string curTxt{ get;protected set;}

		protected WAsset _wasset=new WAsset();

		protected string _wwwPath=string.Empty;
		
		public HBaseFile (string sourceName,string url,string bundleName,Action<LuaInterface.LuaTable,bool> loadback,LuaInterface.LuaTable self)
		{
			_url = url;
			_self = self;
			
			resTxt=string.Empty;
			curTxt=string.Empty;
			serverTxt=string.Empty;
			
			_bundlename = bundleName;
			
			_loadBack=loadback;


			_textFile = new TextFile (sourceName);

			resTxt=_textFile.text;
			
			_wwwPath =Path.Combine (_url, _bundlename);
			
			
			persistentPath =PersistentFileUtil.GetABName(bundleName);

			// Runs in the constructor, so curTxt is set before any subclass constructor body reads
			// it.
			ReReadFile ();
		}

		public string GetCurrentTxt
		{
			get{
				
				// Falls back to the packaged text when no persistent copy was read.
				if(string.IsNullOrEmpty(curTxt))
					return resTxt;
				
				return curTxt;
				
			}
		}

		public  void StartLoadWWW(Action<LuaInterface.LuaTable,bool> loadback)
		{
			
			// Replaces the callback given at construction.
			_loadBack=loadback;
			_wasset.LoadWWWText(_wwwPath, TextBack);

		}

			
		protected  void ReReadFile()
		{

			
			if (PersistentFileUtil.IsExistFile(persistentPath))
			{
				curTxt=PersistentFileUtil.ReadFile(persistentPath, false);
			}else
			{
				curTxt=string.Empty;
			}
		}
		
		/// <summary>
		/// Saves the server text as the persistent copy. curTxt keeps the old one until a subclass
		/// re-reads it (VersionFile.RefreshPersistent, HABFile.ResetPersistentFile).
		/// </summary>
		public  void DownFile()
		{
			
			PersistentFileUtil.WriteFile(persistentPath,serverTxt);
			
		}

		protected void TextBack(string txt)
		{
			serverTxt=txt;
			
			backLoadFile();
			
			if(_loadBack!=null) _loadBack(_self,isBackParam());
		}
		
		protected  virtual  void backLoadFile()
		{
		}
		
		protected virtual bool  isBackParam ()
		{
			return  !string.IsNullOrEmpty (serverTxt);
		}
	}
}
