/*
 * Works out which bundles need downloading by checking each asset in _wwwTextFile against the
 * bundle names listed in _preTextFile, then reports through isBackParam whether anything is
 * pending. The base class's backLoadFile step runs first, after which bundleDownDic and
 * downTextDic are rebuilt, both keyed by bundle name. Every listed asset of a bundle missing from
 * _preTextFile is grouped under one DownTextVO for that bundle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using LuaFramework;


namespace DOE
{
    public class HotFile : HABFile
    {
        public HotFile(string sourceName, string url, string bundleName, Action<LuaInterface.LuaTable, bool> loadback, LuaInterface.LuaTable self)
            : base(sourceName, url, bundleName, loadback, self)
        {
        }


        protected override void backLoadFile()
        {
            base.backLoadFile();
            SetRefreshList();
        }

        protected override bool isBackParam()
        {
            // True when SetRefreshList queued at least one bundle.
            return bundleDownDic.Count > 0;
        }


        private void SetRefreshList()
        {
            // Both dictionaries are replaced, not cleared, on every call.
            bundleDownDic = new Dictionary<string, string>();
            downTextDic = new Dictionary<string, DownTextVO>();
            if (_abTextFile.bundleMap != null)
            {

                // pers holds every bundle name from _preTextFile and is searched linearly for each
                // asset.
                string[] keys = _wwwTextFile.bundleMap.Keys.ToArray();
                string[] pers = _preTextFile.bundleMap.Values.ToArray();
                string[] abs = _abTextFile.bundleMap.Values.ToArray();

                for (int i = 0; i < keys.Length; i++)
                {
                    DownTextVO downText = new DownTextVO();
                    string assetname = keys[i];
                    string bundlename = _wwwTextFile.bundleMap[assetname];
                    string path = _wwwTextFile.assetMap[assetname];
                    // Size is parsed with the invariant culture so a value like '1.5' reads the
                    // same on devices whose locale uses a decimal comma.
                    float size = Convert.ToSingle(_wwwTextFile.sizeMap[assetname], System.Globalization.CultureInfo.InvariantCulture);
                    DownAssetVO downAsset = new DownAssetVO(assetname, bundlename, path, size, 1);
                    // A bundle is queued only when its name is absent from _preTextFile's bundle
                    // list.
                    if (!pers.Contains(bundlename))
                    {
                        downText.SetData(bundlename);
                        downText.AddAssetVO(downAsset);
                        //第一次为全量下载
                        if (!bundleDownDic.ContainsKey(bundlename))
                        {
                            bundleDownDic.Add(bundlename, path);
                            downTextDic.Add(bundlename, downText);
                        }
                        else
                        {
                            // Later assets of an already queued bundle join its existing
                            // DownTextVO, and the bundle's entry in bundleDownDic is overwritten
                            // with that asset's atlaname.
                            downText = downTextDic[bundlename];
                            downText.AddAssetVO(downAsset);
                            bundleDownDic[bundlename] = downAsset.atlaname;
                            downTextDic[bundlename] = downText;
                        }
                    }
                }
                Util.Log("HotFile>>Count================" + downTextDic.Count);
            }
        }
    }
}
