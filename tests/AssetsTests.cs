/*
 * Runs the DOE and LuaFramework file and asset layer, mostly through Lua chunks run in a fresh
 * LuaState from TestHost.Lua(). The helpers build the data the tests read. Bundle writes a bundle
 * file from name/text pairs through Host.WriteBundle, and Packaged and Persistent place files
 * under the packaged config/AB folder or the persistent folder. Assets() lays out the lists and
 * bundles that an AssetManager and AssetsCache read, and each test calls am:init() or am.init()
 * before loading from them. Log gathers every message text logged after it is called, so later
 * asserts can check the order of bundle loads.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using DOE;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>Files, asset lists, bundles and compression (J11–J16).</summary>
public class AssetsTests
{
    /// <summary>
    /// UTF-8 bytes of the string; bundle entries and the expected compression output are compared
    /// as these bytes.
    /// </summary>
    static byte[] B(string s) { return Encoding.UTF8.GetBytes(s); }

    /// <summary>
    /// Packaged("x1") is the path that StreamingFileUtil.GetABPath('x1') is expected to give in
    /// J11.
    /// </summary>
    static string Packaged(string name) { return Path.Combine(Application.dataPath, "config", "AB", name); }

    static string Persistent(string name) { return Path.Combine(Application.persistentDataPath, name); }

    /// <summary>
    /// entryText alternates entry name and entry text, so it needs an even count. For example
    /// Bundle(p, "a.txt", "x", "b.txt", "y") writes two entries.
    /// </summary>
    static void Bundle(string path, params string[] entryText)
    {
        var entries = new Dictionary<string, byte[]>();
        // The indexer is used rather than Add, so a repeated entry name keeps its last text
        // instead of throwing.
        for (int i = 0; i < entryText.Length; i += 2) entries[entryText[i]] = B(entryText[i + 1]);
        Host.WriteBundle(path, entries);
    }

    static List<string> Log()
    {
        var lines = new List<string>();
        // Only the message text (the first argument) is kept; the stack trace and log type are
        // dropped. The handler is never removed, so the list keeps growing with every later
        // message.
        Application.logMessageReceived += (c, s, t) => lines.Add(c);
        return lines;
    }

    [Fact]
    public void J11_PersistentAndPackagedFiles()
    {
        LuaState L = TestHost.Lua();
        // before is read ahead of the write and is expected to be "", so GetABPath gives an empty
        // string for a file that is not in the persistent folder. The stream path is expected to
        // be "" as well.
        object[] r = L.DoString(@"local P, S = DOE.PersistentFileUtil, DOE.StreamingFileUtil
            local before = P.GetABPath('x1')
            P.WriteFile(P.GetABName('x1'), 'one\ntwo')
            return before, P.GetABPath('x1'), P.IsExistFile('AB/x1'), P.ReadFile('AB/x1', true), S.GetStreamPath('x1'), S.GetABPath('x1')");
        Assert.Equal(new object[] { "", Persistent("AB/x1"), true, "one\ntwo", "", Packaged("x1") }, r);
        // FileUtil.ReadFile takes the same path relative to the persistent folder, 'AB/x1', and
        // returns raw bytes.
        Assert.Equal("one\ntwo", Encoding.UTF8.GetString(FileUtil.ReadFile("AB/x1")));
        PersistentFileUtil.WriteFile(Persistent("b.txt"), B("a\r\nb"));
        var file = (FileObject)LoadFile.LoadObject(Persistent("b.txt"), null);
        // The file is written with CRLF. GetFileTextLines splits it into two lines without the
        // '\r', while GetAllText keeps the text as written.
        Assert.Equal(new[] { "a", "b" }, file.GetFileTextLines());
        Assert.Equal("a\r\nb", file.GetAllText());
        // LoadRes reads from the Resources path data/init.txt. J12 later appends lines to this
        // same file.
        Assert.StartsWith("Main:", (LoadRes.Load("data/init.txt", typeof(TextAsset)) as TextAsset).text);
        // Deleting 'AB' removes the whole directory and not just one file, as the next assert
        // checks.
        L.DoString("DOE.PersistentFileUtil.DeleteFile('AB')");
        Assert.False(Directory.Exists(Persistent("AB")));
    }

    [Fact]
    public void J12_AssetListsFromInitAndBundles()
    {
        LuaState L = TestHost.Lua();
        // Only two of the three lines have five colon-separated fields; "bad:line" is there to
        // check which parsers skip it and which still count it.
        Bundle(Packaged("lists.assetsbundle"), "assets/data/list.txt", "hero:hero_a1.assetsbundle:assets/ui/hero.prefab:100:0\nbad:line\nsword:sword_b2.assetsbundle:assets/ui/sword.prefab:50:2\n");
        // Registers data/list as living in lists.assetsbundle. The three-field "odd:x:y" line
        // should be ignored, as the KeyNotFoundException below shows.
        File.AppendAllText(Path.Combine(Application.dataPath, "Resources/data/init.txt"), "data/list:lists.assetsbundle:assets/data/list.txt:90:0\nodd:x:y\n");
        // The appended init lines are only seen after this reset.
        AssetMgr.ResetInit();
        Assert.Equal("assets/data/list.txt", InitFileUtil.GetFullPath("data/list"));
        Assert.Throws<KeyNotFoundException>(() => InitFileUtil.GetBundlePath("odd"));
        // LineLength counts all three raw lines, including "bad:line", and GetTextLine is 0-based,
        // so index 1 is that bad line. GetAssetNames resolves 'x/sword.assetsbundle' to "sword".
        object[] r = L.DoString(@"local f = DOE.ABTextFile.New('data/list')
            return f.LineLength, f:GetTextLine(1), f:GetBundlePath('sword'), f:GetFullPath('hero'), f:GetAssetNames('x/sword.assetsbundle')");
        // Lua numbers come back to C# as doubles, hence 3.0.
        Assert.Equal(new object[] { 3.0, "bad:line", "sword_b2.assetsbundle", "assets/ui/hero.prefab", "sword" }, r);
        var fromBytes = new ABTFile("list", new TextFile("data/list").bytes);
        var fromText = new ABTFile("list", new TextFile("data/list").text);
        // bundleMap holds only the two well-formed lines; the malformed one is skipped.
        Assert.Equal(2, fromBytes.bundleMap.Count);
        // The bytes and text constructors parse alike. Here "hero_zz" still resolves to "hero".
        Assert.Equal("hero", fromText.GetAssetNames("hero_zz"));
        // hotStateMap keeps the fifth field as a string: "2" for sword.
        Assert.Equal("2", fromText.hotStateMap["sword"]);
    }

    /// <summary>An AssetManager with its AssetsCache, on bundles and lists in the persistent folder.</summary>
    static (AssetManager, AssetsCache) Assets()
    {
        Directory.CreateDirectory(Persistent("bin"));
        // In the asset list the second field names the bundle, which carries a "#1" suffix for ui
        // and icons. The init list puts cfg in a bundle that is also named cfg.
        File.WriteAllText(Persistent("bin/asset.txt"), "hero:ui#1:assets/ui/hero.prefab:6:0\nabout:ui#1:assets/ui/about.txt:5:0\nicons:icons#1:assets/ui/icons.png:0:0\n");
        File.WriteAllText(Persistent("bin/init.txt"), "cfg:cfg:assets/data/cfg.txt:3:0\n");
        // The manifest entry lists "bundle:dependencies" one per line: ui#1 and cfg depend on
        // common, while icons#1 and common depend on nothing.
        Bundle(Persistent("AB/00000000000000000000000000000000"), "AssetBundleManifest", "ui#1:common\nicons#1:\ncfg:common\ncommon:\n");
        Bundle(Persistent("AB/ui#1"), "assets/ui/hero.prefab", "prefab", "assets/ui/about.txt", "about");
        Bundle(Persistent("AB/common"), "assets/common.txt", "c");
        Bundle(Persistent("AB/icons#1"), "assets/ui/icons/s_sword.png", "1", "assets/ui/icons/s_shield.png", "2");
        Bundle(Persistent("AB/cfg"), "assets/data/cfg.txt", "cfg");
        var go = new GameObject("Assets");
        // Both components sit on one GameObject, and the pair is returned as a tuple.
        return (go.AddComponent<AssetManager>(), go.AddComponent<AssetsCache>());
    }

    [Fact]
    public void J13_AssetManagerFromLua()
    {
        LuaState L = TestHost.Lua();
        var (am, cache) = Assets();
        List<string> log = Log();
        // The Lua function runs the whole sequence inside one call. 'again' is printed between two
        // loads of 'about' so the log can be split into the part before the bundle was cached and
        // the part after.
        var run = (LuaFunction)L.DoString(@"return function(am)
            local GO, TA = typeof('UnityEngine.GameObject'), typeof('UnityEngine.TextAsset')
            am:init()
            local hero = am:LoadAsset('hero', GO)
            local clone = am:Instantiate('hero', GO)
            local all = am:LoadAllAssets('about', TA)
            local sprite = am:LoadSpriteFromSheet('icons', 'shield')
            am:CacheBundle('ui', false)
            local a = am:LoadAsset('about', TA)
            print('again')
            local b = am:LoadAsset('about', TA)
            local cb = {}
            am:LoadBundle('cfg', function(bundle, bundles) cb.bundle, cb.all = bundle, bundles end)
            return hero, clone, all.Length, sprite, a, b, cb.bundle, cb.all, am:GetFileAlias('assets/ui/about.txt')
        end")[0];
        object[] r = run.Call(am);
        var hero = (GameObject)r[0];
        var clone = (GameObject)r[1];
        // common must be loaded directly before ui#1, so a dependency from the manifest comes in
        // before the bundle that needs it.
        Assert.Equal(log.IndexOf("Load bundle from file:common") + 1, log.IndexOf("Load bundle from file:ui#1"));
        Assert.Equal("hero", hero.name);
        // The loaded prefab is an asset outside any scene; only the Instantiate clone is placed in
        // a scene.
        Assert.False(hero.scene.IsValid());
        Assert.Equal("hero(Clone)", clone.name);
        Assert.True(clone.scene.IsValid());
        // LoadAllAssets on 'about' returns every entry of its bundle ui#1, which has two entries.
        Assert.Equal(2.0, r[2]);
        // 'shield' is matched to the sheet entry s_shield.png.
        Assert.Equal("s_shield", ((Sprite)r[3]).name);
        Assert.Same(r[4], r[5]);
        // After 'again' no load of about.txt is logged, so the second LoadAsset was served from
        // the bundle cached under 'ui'.
        Assert.DoesNotContain("load assets:assets/ui/about.txt", log.GetRange(log.IndexOf("again"), log.Count - log.IndexOf("again")));
        Assert.Equal("cfg", ((AssetBundle)r[6]).name);
        // The callback's dictionary holds the dependency first, then the requested bundle.
        Assert.Equal(new[] { "common", "cfg" }, ((Dictionary<string, AssetBundle>)r[7]).Keys);
        // GetFileAlias maps a full asset path back to its list name.
        Assert.Equal("about", r[8]);
    }

    [Fact]
    public void AssetManager_UnloadsBundlesLoadedForOneCall()
    {
        TestHost.Lua();
        var (am, _) = Assets();
        am.init();
        // TextAsset text equals the entry text written by Bundle.
        Assert.Equal("about", ((TextAsset)am.LoadAsset("about", typeof(TextAsset))).text);
        // The icons sheet has two entries, so two sprites come back.
        Assert.Equal(2, am.LoadSpriteSheet("icons").Length);
        // The engine refuses a bundle file that is still loaded.
        foreach (string b in new[] { "ui#1", "common", "icons#1" })
            Assert.NotNull(AssetBundle.LoadFromFile(Persistent("AB/" + b)));
    }

    [Fact]
    public void AssetsCache_CacheBundle_ServesItsAssetsThroughGetAsset()
    {
        LuaState L = TestHost.Lua();
        var (am, cache) = Assets();
        am.init();
        var get = (LuaFunction)L.DoString(@"return function(am, cache)
            cache:CacheBundle('icons', am:LoadBundleFromFile('icons#1', false))
            return cache:isBundleLoaded('icons'), cache:GetAsset('assets/ui/icons/s_sword.png')
        end")[0];
        object[] r = get.Call(am, cache);
        Assert.Equal(true, r[0]);
        // Entries read back as TextAsset, so the sprite entry's text "1" is what GetAsset returns.
        Assert.Equal("1", ((TextAsset)r[1]).text);
    }

    [Fact]
    public void J14_ABAdapterLoadsDependenciesAndPrefersPersistentCopy()
    {
        TestHost.Lua();
        // Only packaged copies exist at first; words depends on base.
        Bundle(Packaged("00000000000000000000000000000000"), "AssetBundleManifest", "words:base\nbase:\n");
        Bundle(Packaged("words"), "assets/data/words.txt", "packaged", "assets/data/more.txt", "more");
        Bundle(Packaged("base"), "assets/base.txt", "base");
        var ab = new ABAdapter();
        Assert.NotNull(ab.LoadAllManifest());
        // The path is given in different case from the entry name and still matches.
        Assert.Equal("packaged", ((TextAsset)ab.LoadSync("words", "Assets/Data/Words.txt", typeof(TextAsset))).text);
        Assert.Equal("more", ((TextAsset)ab.LoadSync("words", "assets/data/more.txt", typeof(TextAsset))).text);
        // GetMainAsset returns the words.txt entry, the first one written.
        Assert.Equal("packaged", ((TextAsset)ab.GetAB("words").GetMainAsset()).text);
        // Loading words also loaded its dependency base.
        Assert.True(ab.HasAB("base"));
        Assert.NotNull(ab.GetAB("words"));
        // Destory drops words from the adapter, so HasAB turns false and the next LoadSync must
        // load it again.
        ab.Destory("words");
        Assert.False(ab.HasAB("words"));
        Bundle(Persistent("AB/words"), "assets/data/words.txt", "persistent");
        // Once a persistent copy exists, the reload reads it instead of the packaged one.
        Assert.Equal("persistent", ((TextAsset)ab.LoadSync("words", "assets/data/words.txt", typeof(TextAsset))).text);
    }

    [Fact]
    public void J15_LZ4FilesAndBlocks()
    {
        TestHost.NewPlayer();
        // The text is 100 copies of a 17-character ASCII line, so 1700 characters and 1700 bytes,
        // and text.Length is its byte count.
        string text = new StringBuilder().Insert(0, "line of the text\n", 100).ToString(), file = Persistent("t.txt");
        File.WriteAllText(file, text);
        CompressAgent.CompressFile(file, file + ".lz");
        CompressAgent.DecompressFilePath(file + ".lz", file + ".out");
        Assert.Equal(text, File.ReadAllText(file + ".out"));
        // LZCompresser reads the .lz file that CompressAgent wrote.
        Assert.Equal(B(text), LZCompresser.DecompressForByte(File.ReadAllBytes(file + ".lz")));
        Assert.Equal(B(text), LZ4Sharp.LZ4.Decompress(LZ4Sharp.LZ4.Compress(B(text))));
        // block is sized by CalculateMaxCompressedLength; back is exactly the decompressed size
        // that DecompressKnownSize needs.
        byte[] block = new byte[LZ4Sharp.LZ4.CalculateMaxCompressedLength(text.Length)], back = new byte[text.Length];
        int n = LZ4Sharp.LZ4.Compress(B(text), block);
        LZ4Sharp.LZ4.DecompressKnownSize(block, back);
        Assert.Equal(text, Encoding.UTF8.GetString(back));
        // With an output 9 bytes larger than needed and n compressed bytes as input, Decompress
        // returns the count it wrote, 1700.
        Assert.Equal(text.Length, LZ4Sharp.LZ4.Decompress(block, new byte[text.Length + 9], n));
    }

    [Fact]
    public void J15_ZlibFromLua()
    {
        LuaState L = TestHost.Lua();
        var run = (LuaFunction)L.DoString(@"return function(input, output)
            local Z, text = DOE.ZlibCompresser, 'hello zlib hello zlib'
            local z = Z.compressBytes(text)
            Z.CopyStream(Z.deCompressStream(Z.compressStream(input)), output)
            return z:byte(1), Z.deCompressBytes(z), Z.DeflateDecompress(z), Z.table2String({104, 105, 33, 0}, 3)
        end")[0];
        var output = new MemoryStream();
        object[] r = run.Call(new MemoryStream(B("stream data")), output);
        // deCompressBytes and DeflateDecompress both restore the same text from z.
        Assert.Equal(new object[] { 120.0, "hello zlib hello zlib", "hello zlib hello zlib", "hi!" }, r);
        Assert.Equal("stream data", Encoding.UTF8.GetString(output.ToArray()));
    }

    [Fact]
    public void J16_MovieGoesToHandheld()
    {
        List<string> log = Log();
        // The default playback mode is CancelOnInput, and passing false selects Hidden; the
        // asserts read each call back from the log.
        MovieUtil.PlayMovie("movies/intro.mp4");
        MovieUtil.PlayMovie("movies/end.mp4", false);
        Assert.Contains("Handheld.PlayFullScreenMovie movies/intro.mp4 CancelOnInput", log);
        Assert.Contains("Handheld.PlayFullScreenMovie movies/end.mp4 Hidden", log);
    }
}
