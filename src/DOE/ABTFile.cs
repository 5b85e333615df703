/*
 * Parses a colon-separated resource list, given as bytes or as a string, into four lookups keyed
 * by asset name: bundle, full path, size and a per-asset state field. Each line holds five fields
 * in that order, and both constructors fill the maps at once through SetMap. GetBundlePath and
 * GetFullPath read those maps and return null for unknown names, while GetAssetNames searches from
 * a bundle name back to an asset name.
 */
using System;
using System.Collections.Generic;
using LuaFramework;

namespace DOE
{
    //不带table设置属性的
    public class ABTFile
    {
        private string _text;
        protected string[] _textlines;

        private string _name;
        public ABTFile(string name, byte[] bytes)
        {
            _name = name;

            bundleMap = new Dictionary<string, string>();
            assetMap = new Dictionary<string, string>();
            sizeMap = new Dictionary<string, string>();
            hotStateMap = new Dictionary<string, string>();

            // _text keeps the whole decoded text, while the maps are built from the line split
            // below.
            _text = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            _textlines = FileUtil.GetFileTextLines(bytes);
            SetMap();
        }

        public ABTFile(string name, string txt)
        {
            _name = name;
            _text = txt;

            bundleMap = new Dictionary<string, string>();
            assetMap = new Dictionary<string, string>();
            sizeMap = new Dictionary<string, string>();
            hotStateMap = new Dictionary<string, string>();

            // A null or empty string leaves all four maps empty rather than null, so lookups just
            // return null.
            if (!string.IsNullOrEmpty(txt))
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(txt);
                _textlines = FileUtil.GetFileTextLines(bytes);
                SetMap();
            }
            else
            {
                Util.Log("ABTFile>> " + name + " is empty");
            }
        }

        public Dictionary<string, string> bundleMap
        {
            get;
            private set;
        }

        public Dictionary<string, string> assetMap
        {
            get;
            private set;
        }

        public Dictionary<string, string> sizeMap
        {
            get;
            private set;
        }

        //已下载的map
        public Dictionary<string, string> hotStateMap
        {
            get;
            private set;
        }
        private void SetMap()
        {
            // The split result is read as a flat array with five slots per line: asset, bundle,
            // path, size, state.
            string[] alls = FileUtil.SplitTextLines(_textlines, ":", 5);
            for (int i = 0; i < alls.Length; i += 5)
            {
                // A group whose first slot is null is skipped.
                if (alls[i] != null)
                {
                    string assetname = alls[i];
                    // On a duplicate asset name the first line wins in every map.
                    if (!bundleMap.ContainsKey(assetname))
                    {
                        bundleMap.Add(assetname, alls[i + 1]);
                    }
                    if (!assetMap.ContainsKey(assetname))
                    {
                        assetMap.Add(assetname, alls[i + 2]);
                    }
                    if (!sizeMap.ContainsKey(assetname))
                    {
                        sizeMap.Add(assetname, alls[i + 3]);
                    }
                    if(!hotStateMap.ContainsKey(assetname))
                    {
                        hotStateMap.Add(assetname, alls[i+4]);
                    }
                }
            }
        }

        //通过debunlde查找assetname
        public string GetAssetNames(string bundleName)
        {
            if (bundleMap != null)
            {
                // Linear scan returning the first asset, in enumeration order, whose bundle's hash
                // name occurs anywhere inside bundleName; null when none does.
                foreach (var item in bundleMap.Keys)
                {
                    if (bundleName.Contains(GetHashName(bundleMap[item])))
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
            // Only the part before the first underscore is kept, so 'ui_main.assetsbundle' becomes
            // 'ui_main' and then 'ui'; a name with no underscore is returned once the suffix is
            // stripped.
            string[] strs = hashname.Split(new char[1] { '_' });
            if (strs != null && strs.Length > 1)
            {
                hashname = strs[0];
            }
            return hashname;
        }

        public string GetBundlePath(string name)
        {
            if (bundleMap != null && bundleMap.ContainsKey(name))
            {
                return bundleMap[name];
            }
            return null;
        }

        public string GetFullPath(string name)
        {
            if (assetMap != null && assetMap.ContainsKey(name))
            {
                return assetMap[name];
            }
            return null;
        }


    }

}
