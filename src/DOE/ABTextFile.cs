/*
 * Uses the same five-field colon-separated parsing as ABTFile, but the text comes from a TextAsset
 * that the TextFile base loads by path, and parsing happens directly in the constructor. The size
 * and state maps are public fields, while bundle and path lookups go through methods that index
 * the private maps.
 */
using System;
using System.Collections.Generic;

namespace DOE
{
    public class ABTextFile:TextFile
    {
        private Dictionary<string, string> _bundleMap;
        private Dictionary<string, string> _assetMap;
        

        public Dictionary<string, string> _sizeMap;

        public Dictionary<string, string> _hotStateMap;

        public ABTextFile(string path):base(path)
        {

            _bundleMap = new Dictionary<string, string>();
            _assetMap = new Dictionary<string, string>();
            _sizeMap = new Dictionary<string, string>();
            _hotStateMap = new Dictionary<string, string>();

            // _textlines was filled by the base constructor, which runs before this body.
            string[] alls = FileUtil.SplitTextLines(_textlines, ":", 5);
            for (int i = 0; i < alls.Length; i += 5)
            {
                if (alls[i] != null)
                {
                    string assetname = alls[i];
                    // On a duplicate asset name the first line wins in every map.
                    if (!_bundleMap.ContainsKey(assetname))
                    {
                        _bundleMap.Add(assetname, alls[i + 1]);
                    }
                    if (!_assetMap.ContainsKey(assetname))
                    {
                        _assetMap.Add(assetname, alls[i + 2]);
                    }
                    if (!_sizeMap.ContainsKey(assetname))
                    {
                        _sizeMap.Add(assetname, alls[i + 3]);
                    }
                    if (!_hotStateMap.ContainsKey(assetname))
                    {
                        _hotStateMap.Add(assetname, alls[i + 4]);
                    }
                }
            }
        }

        //通过debunlde查找assetname
        public string GetAssetNames(string bundleName)
        {
            if (_bundleMap != null)
            {
                foreach (var item in _bundleMap.Keys)
                {
                    // The match is a substring test on the bundle's hash name, returning the first
                    // hit in enumeration order.
                    if (bundleName.Contains(GetHashName(_bundleMap[item])))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        //取文件的名字
        private string GetHashName(string bundleName)
        {
            //生成的name就会有--var.assetbundle//bundleName;
            string hashname = bundleName.Replace(".assetsbundle", string.Empty);
            string[] strs = hashname.Split(new char[1] { '_' });
            if (strs != null && strs.Length > 1)
            {
                hashname = strs[0];
            }
            return hashname;
        }

        public string GetBundlePath(string name)
        {
            if (_bundleMap != null)
            {
                // Indexes directly, so an unknown name throws KeyNotFoundException instead of
                // returning null as ABTFile does.
                return _bundleMap[name];
            }
            return null;
        }

        public string GetFullPath(string name)
        {
            if (_assetMap != null)
            {
                // An unknown name throws KeyNotFoundException here as well.
                return _assetMap[name];
            }
            return null;
        }

        public void Clear()
        {
            _bundleMap.Clear();
            _assetMap.Clear();
            _sizeMap.Clear();
        }
    }
}
