/*
 * Describes one downloadable asset: its name, bundle, path, size and download state, with txtLine
 * giving the colon-joined record that DownThread appends to the local download list.
 */
using System;

namespace DOE
{
	/// <summary>
	/// down asset vo.
	/// </summary>
	public class DownAssetVO
	{
		public string assetname {get;private set;}
		public string assetpath {get;private set;}
		public float isdown {get;private set;}
		public float size{ get; private set; }
		public string txtLine{ get { return assetname + ":" + bundlename + ":" + assetpath+":"+size+":"+isdown; } }
		public string bundlename{get;private set;}


		/// <summary>
		/// Folder of assetpath: "A/atlas-common-new/icons/x.png" gives "A/atlas-common-new",
		/// "Assets/Lua/a/b.lua" gives "Assets/Lua"; a path without '/' makes Substring throw.
		/// </summary>
		public string atlaname{ 
			get {
				int index = assetpath.LastIndexOf ("/");
				string t = assetpath.Substring (0, index);

				if (t.Contains ("atlas-common-new")) {
					index=t.LastIndexOf("/");
					t=t.Substring(0,index);
				}else if(t.Contains("Assets/Lua")){
					t="Assets/Lua";
				}


				return t;

			}
		}



		public DownAssetVO (string assetname, string bundlename, string assetpath, float size, int isdown)
		{
			this.bundlename = bundlename;
			this.assetname = assetname;
			this.assetpath = assetpath;
			this.size = size;
			this.isdown = isdown;
		}


		public void SetSize (float size)
		{
			this.size = size;
		}

		public void SetIsDown(int isdown)
		{
			this.isdown = isdown;
		}

	}
}
