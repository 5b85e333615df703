/*
 * Groups the assets that share one bundle, so the bundle is downloaded once and each of its assets
 * is recorded afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace DOE
{
	/// <summary>
	/// down text vo.
	/// </summary>
	public class DownTextVO
	{

		public string bundlename{ get; private set; }
		public float size{ get; private set; }
		public float isdown{get;private set;}

		private List<DownAssetVO> _assetlist;
		public List<DownAssetVO> assetlist{ get { return _assetlist; } }


		public DownTextVO ()
		{
			_assetlist = new List<DownAssetVO> ();

		}

		public void SetData(string bundlename)
		{
			this.bundlename = bundlename;
		}


		public void AddAssetVO(DownAssetVO assetvo)
		{
			// Contains compares by reference, and size and isdown take the values of the last
			// asset added.
			if(!_assetlist.Contains(assetvo))
			{
			   size=assetvo.size;
			   isdown=assetvo.isdown;
			   _assetlist.Add (assetvo);
			}
		}

	}


}
