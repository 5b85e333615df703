// The host's part: what the engine itself does for a player. It sets the data folders, puts there what a
// build would ship, creates the objects of the scenes "switch" and "launch" as their scene files would,
// runs frames, and quits.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public const string ScriptBundle = "script.assetsbundle";
    public const string ManifestBundle = "00000000000000000000000000000000";

    /// <summary>
    /// Points the three data folders under root and ships there the Lua folder packed into the script
    /// bundle, the manifest bundle and Resources/data/init.txt.
    /// </summary>
    public static void Prepare(string root, string luaFolder)
    {
        Application.dataPath = Path.Combine(root, "Data");
        Application.persistentDataPath = Path.Combine(root, "Persistent");
        Application.temporaryCachePath = Path.Combine(root, "Cache");
        foreach (string dir in new[] { Application.persistentDataPath, Application.temporaryCachePath })
            Directory.CreateDirectory(dir);
        string ab = Path.Combine(Application.dataPath, "config", "AB");
        var scripts = new Dictionary<string, byte[]>();
        foreach (string file in Directory.GetFiles(luaFolder, "*.lua", SearchOption.AllDirectories))
            scripts[Path.GetRelativePath(luaFolder, file).Replace('\\', '/')] = File.ReadAllBytes(file);
        WriteBundle(Path.Combine(ab, ScriptBundle), scripts);
        WriteBundle(Path.Combine(ab, ManifestBundle), new Dictionary<string, byte[]> {
            { "AssetBundleManifest", System.Text.Encoding.UTF8.GetBytes(ScriptBundle + ":\n") } });
        string data = Path.Combine(Application.dataPath, "Resources", "data");
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "init.txt"), "Main:" + ScriptBundle + ":App/Main.lua:" + scripts["App/Main.lua"].Length + ":0\n");
    }

    /// <summary>A bundle file: a zip archive whose entries are its assets.</summary>
    public static void WriteBundle(string path, Dictionary<string, byte[]> assets)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        if (File.Exists(path)) File.Delete(path);
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            foreach (var asset in assets)
                using (Stream s = zip.CreateEntry(asset.Key).Open())
                    s.Write(asset.Value, 0, asset.Value.Length);
    }

    /// <summary>What the scene files hold: "switch" a Launcher, "launch" the app object.</summary>
    public static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "switch")
            new GameObject("Launcher").AddComponent<Launcher>();
        else if (scene.name == "launch")
        {
            var app = new GameObject("App");
            app.AddComponent<GlobalConfig>();
            app.AddComponent<AppManager>();
            app.AddComponent<LogUtil>();
        }
    }
}

public static class Program
{
    public static int Main()
    {
        string root = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
        var lines = new List<string>();
        Application.logMessageReceived += (condition, stack, type) => lines.Add(type + ": " + condition);
        Host.Prepare(root, Path.Combine(AppContext.BaseDirectory, "Lua"));
        SceneManager.sceneLoaded += Host.OnSceneLoaded;
        SceneManager.LoadScene("switch");

        bool launched = Engine.RunUntil(() => SceneManager.GetActiveScene().name == "launch", 100);
        bool ran = Engine.RunUntil(() => lines.Contains("Log: App/Main.lua started"), 100);
        for (int i = 0; i < 5; i++) Engine.RunFrame();
        GameObject app = AppManager.getMainObject();
        if (app != null) UnityEngine.Object.Destroy(app);
        Engine.RunFrame();
        bool destroyed = lines.Contains("Log: App.OnDestroy");
        bool logged = Directory.Exists(Path.Combine(Application.persistentDataPath, "Log", "DEBUG"));

        Console.WriteLine("---- log ----");
        foreach (string line in lines) Console.WriteLine(line);
        Console.WriteLine("---- start ----");
        Console.WriteLine("scene launch loaded: " + launched);
        Console.WriteLine("App/Main.lua ran: " + ran);
        Console.WriteLine("App.OnDestroy ran: " + destroyed);
        Console.WriteLine("log files written: " + logged);
        Directory.Delete(root, true);
        return launched && ran && destroyed && logged ? 0 : 1;
    }
}
