// Stand-in for the engine's asset bundles: a bundle file is a zip archive whose entries are its assets,
// named by asset path. LoadAsset finds an entry by full path or by file name, ignoring case and extension.
// The manifest bundle holds an entry "AssetBundleManifest" of lines "bundle:dep1,dep2".
// As the engine does, LoadFromFile refuses (null, and an error logged) a file that is loaded and not
// unloaded yet; quitting the player unloads every bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>();
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, AssetBundle> s_Files = new Dictionary<string, AssetBundle>();
        string m_File;

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string file = Path.GetFullPath(path);
            if (s_Files.ContainsKey(file))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var bundle = new AssetBundle { name = Path.GetFileName(path), m_File = file };
            s_Files[file] = bundle;
            using (ZipArchive zip = ZipFile.OpenRead(path))
                foreach (ZipArchiveEntry e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    using (Stream s = e.Open())
                    using (var ms = new MemoryStream())
                    {
                        s.CopyTo(ms);
                        bundle.m_Entries[e.FullName] = ms.ToArray();
                    }
                }
            return bundle;
        }

        static string Key(string name)
        {
            name = name.Replace('\\', '/').ToLowerInvariant();
            string ext = Path.GetExtension(name);
            return ext.Length > 0 ? name.Substring(0, name.Length - ext.Length) : name;
        }

        string FindEntry(string name)
        {
            string key = Key(name);
            foreach (string e in m_Entries.Keys) if (Key(e) == key) return e;
            foreach (string e in m_Entries.Keys) if (Key(Path.GetFileName(e)) == key) return e;
            return null;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            string entry = FindEntry(name);
            if (entry == null) return null;
            if (m_Loaded.TryGetValue(entry + "|" + type.FullName, out Object cached) && cached) return cached;
            Object asset = MakeAsset(Path.GetFileNameWithoutExtension(entry), m_Entries[entry], type);
            if (asset != null) m_Loaded[entry + "|" + type.FullName] = asset;
            return asset;
        }

        public Object[] LoadAllAssets(Type type)
        {
            var list = new List<Object>();
            foreach (string e in m_Entries.Keys)
            {
                Object o = LoadAsset(e, type);
                if (o != null) list.Add(o);
            }
            return list.ToArray();
        }

        public string[] GetAllAssetNames()
        {
            var names = new List<string>();
            foreach (string e in m_Entries.Keys) names.Add(e.ToLowerInvariant());
            return names.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_Loaded.Values) o.m_Destroyed = true;
            m_Destroyed = true;
            if (m_File != null && s_Files.TryGetValue(m_File, out AssetBundle b) && ReferenceEquals(b, this)) s_Files.Remove(m_File);
        }

        /// <summary>Gives an asset of the asked type from an entry's bytes, or null when the entry cannot be one.</summary>
        internal static Object MakeAsset(string name, byte[] bytes, Type type)
        {
            Object asset = null;
            if (type == null || type.IsAssignableFrom(typeof(AssetBundleManifest)))
                if (name.Equals("AssetBundleManifest", StringComparison.OrdinalIgnoreCase)) asset = new AssetBundleManifest(bytes);
            // Asked for as a Sprite, an entry is a Sprite; as a GameObject, a prefab kept out of every scene.
            if (type == typeof(Sprite)) asset = new Sprite();
            else if (type == typeof(GameObject)) { var go = new GameObject(name); GameObject.s_All.Remove(go); go.m_Scene = null; asset = go; }
            // Whatever an entry holds, asking for it as a Sprite or GameObject gives an empty new
            // object, and asking for Object or TextAsset gives a TextAsset of its raw bytes, while
            // the engine returns only an asset stored with that type.
            if (asset == null && (type == null || type.IsAssignableFrom(typeof(TextAsset)))) asset = new TextAsset(bytes);
            if (asset != null) asset.name = name;
            return asset;
        }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> m_Deps = new Dictionary<string, string[]>();

        internal AssetBundleManifest(byte[] bytes)
        {
            foreach (string raw in System.Text.Encoding.UTF8.GetString(bytes).Split('\n'))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (colon <= 0) continue;
                string deps = line.Substring(colon + 1).Trim();
                m_Deps[line.Substring(0, colon)] = deps.Length == 0 ? new string[0] : deps.Split(',');
            }
        }

        public string[] GetAllDependencies(string assetBundleName)
        {
            var all = new List<string>();
            Collect(assetBundleName, all);
            return all.ToArray();
        }

        void Collect(string bundle, List<string> all)
        {
            if (!m_Deps.TryGetValue(bundle, out string[] deps)) return;
            foreach (string d in deps)
                if (!all.Contains(d)) { all.Add(d); Collect(d, all); }
        }
    }

    /// <summary>
    /// This request has no assetBundle property, unlike the engine's, and isDone is true from the
    /// start.
    /// </summary>
    public class AssetBundleCreateRequest : AsyncOperation { }

    public static class Caching
    {
        /// <summary>
        /// Here CleanCache only logs and returns true, whereas the engine deletes the cached bundle
        /// files.
        /// </summary>
        public static bool CleanCache()
        {
            Debug.Log("Caching.CleanCache");
            return true;
        }
    }
}
