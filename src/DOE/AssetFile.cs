/*
 * Builds the bundle download list after the server manifest text loads. Each server asset is
 * compared with the persistent and built-in manifests, and the assets still needed are grouped by
 * bundle into the two dictionaries shared with HABFile. The load callback reports true only when
 * at least one entry was collected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


namespace DOE
{
    public class AssetFile : HABFile
    {
		public AssetFile (string sourceName, string url, string bundleName, Action<LuaInterface.LuaTable, bool> loadback, LuaInterface .LuaTable self) : base(sourceName, url, bundleName, loadback, self)
		{
		}

		protected override void backLoadFile ()
		{
			base.backLoadFile ();
			SetRefreshList ();
		}

		protected override bool  isBackParam ()
		{
			return  bundleDownDic != null && bundleDownDic.Count>0;
		}



        private void SetRefreshList()
        {
			// Both dictionaries are replaced on every load, so entries from an earlier server text
			// never carry over.
			bundleDownDic =new Dictionary<string,string> ();
			downTextDic=new Dictionary<string, DownTextVO> ();

			if(_abTextFile.bundleMap != null)
			{
				string[] keys=_wwwTextFile.bundleMap.Keys.ToArray();
				string[] preTxt=_preTextFile.bundleMap.Values.ToArray();
				string[] abTxt=_abTextFile.bundleMap.Values.ToArray();
				
				
				
				
				for(int i=0;i<keys.Length;i++)
				{

					DownTextVO dvo=new DownTextVO();

					string assetname =keys[i];
					string bundlename=_wwwTextFile.bundleMap[assetname];

					string assetpath=_wwwTextFile.assetMap[assetname];
					float size=Convert.ToSingle(_wwwTextFile.sizeMap[assetname], System.Globalization.CultureInfo.InvariantCulture);
					int state=Convert.ToInt32(_wwwTextFile.hotStateMap[assetname]);
					
					
					
					// An asset is queued only when its bundle is in neither the persistent nor the
					// built-in bundle list, its hot state is 0 and PredefineUtil.IsBundleLoad is
					// set.
					DownAssetVO assetvo=new DownAssetVO(assetname,bundlename,assetpath,size,state);
					
					
					//bundle没有下载 并且 不是服务器最新bundle
					if(preTxt.Contains(bundlename) == false && abTxt.Contains(bundlename)==false && state==0 && PredefineUtil.IsBundleLoad ==true)
					{
						dvo.SetData(bundlename);
						dvo.AddAssetVO(assetvo);
						
						if(bundleDownDic.ContainsKey(bundlename)==false)
						{
							
							bundleDownDic.Add(bundlename,assetpath);
							downTextDic.Add(bundlename,dvo);
						}
						else
						{
							
							// A later asset of an already listed bundle joins the existing
							// DownTextVO, and the bundle's path entry becomes that asset's
							// atlaname folder instead of its asset path.
							dvo=downTextDic[bundlename];
							dvo.AddAssetVO(assetvo);
							
							bundleDownDic[bundlename]=assetvo.atlaname;
							downTextDic[bundlename]=dvo;
						}
						
					}
					
					
					
					
				}
				
				// The manifest text and the Lua bundle are added under their own names whenever
				// the built-in bundle map exists, each with size 1 and state 0; the ContainsKey
				// check skips a name already present.
				if(downTextDic.Count>=0)
				{
					string name=PathUtil.URL_COMPRESS_NAME;
					string bundlename=PathUtil.MANIFEST_NAME;

					DownTextVO dvo=new DownTextVO();
					DownAssetVO assetvo=new DownAssetVO(name,bundlename,name,1,0);
					
					dvo.SetData(bundlename);
					dvo.AddAssetVO(assetvo);
					
					if(bundleDownDic.ContainsKey(name)==false)
					{
						
					   bundleDownDic.Add(name,name);
					   downTextDic.Add(name,dvo);
					}

					
					name="Lua";
					bundlename="c2433e6dd432d7248ae370e5e79ec97b.assetsbundle";
					
					
					
					dvo=new DownTextVO();
					assetvo=new DownAssetVO(name,bundlename,name,1,0);
					
					dvo.SetData(bundlename);
					dvo.AddAssetVO(assetvo);
					
					if(bundleDownDic.ContainsKey(name)==false)
					{
						
						bundleDownDic.Add(name,name);
						downTextDic.Add(name,dvo);
					}
				}
				
				
				Debug.Log("AssetFile>>Count================"+downTextDic.Count);
			}

        }




    }
}
