/*
 * Checks the startup path. Launcher switches scenes after a wait, and AppManager sets the data
 * paths, adds its components only once and loads the App table. Restart tears everything down to
 * the switch scene, and bundles are readable again after a new start. The remaining tests cover
 * LogUtil writing one day file per log type, Scheduler repeating until removed, and AssetMgr
 * preferring a persistent bundle copy. Each test begins with TestHost.NewPlayer and advances time
 * with Engine.RunFrame or Engine.RunUntil.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DOE;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void LauncherLoadsLaunchAfterItsWaits()
    {
        TestHost.NewPlayer();
        new GameObject("Launcher").AddComponent<Launcher>();
        Engine.RunFrame();
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        // The scene is still test after one frame, and launch must become active within RunUntil's
        // limit of 20.
        Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "launch", 20));
    }

    [Fact]
    public void AppStartSetsPathsAddsComponentsOnceAndRunsMain()
    {
        TestHost.NewPlayer();
        var app = new GameObject("App");
        // Kept inactive so that iopId is set before activation; IOP_ID already holds 3 right after
        // SetActive, before any frame.
        app.SetActive(false);
        GlobalConfig config = app.AddComponent<GlobalConfig>();
        config.iopId = 3;
        app.AddComponent<AppManager>();
        app.SetActive(true);
        Assert.Equal(3, GlobalConfig.IOP_ID);
        Engine.RunFrame();

        Assert.Equal(Application.persistentDataPath, PersistentFileUtil.PERSISTENT_ASSETS_PATH);
        Assert.Equal(Path.Combine(Application.dataPath, "config"), StreamingFileUtil.STREAMING_FILE_ASSETS_PATH);
        Assert.True(Directory.Exists(Path.Combine(Application.persistentDataPath, "AB")));
        Assert.NotNull(LuaManager.instance.lua.GetTable("App"));
        // A second AppManager must not add a second LuaManager, Scheduler or GCloudVoiceManager.
        app.AddComponent<AppManager>();
        Engine.RunFrame();
        Assert.Single(app.GetComponents<LuaManager>());
        Assert.Single(app.GetComponents<Scheduler>());
        Assert.Single(app.GetComponents<GCloudVoiceManager>());
    }

    [Fact]
    public void RestartDestroysSceneAndAppThenLoadsSwitch()
    {
        TestHost.NewPlayer(new Dictionary<string, string> { ["App/Main.lua"] = "App = {} function App.OnDestroy() destroyed = true end" });
        // x.ab holds a single entry, Assets/x/a.txt, which is read back below as the text x.
        Host.WriteBundle(Path.Combine(Application.dataPath, "config", "AB", "x.ab"), new Dictionary<string, byte[]> { ["Assets/x/a.txt"] = new byte[] { 120 } });
        // This line lets LoadAssetAtPath("X") find Assets/x/a.txt inside x.ab.
        File.AppendAllText(Path.Combine(Application.dataPath, "Resources", "data", "init.txt"), "X:x.ab:Assets/x/a.txt:1:0\n");
        var app = new GameObject("App");
        app.AddComponent<AppManager>();
        var other = new GameObject("Other");
        Engine.RunFrame();
        LuaState lua = LuaManager.instance.lua;
        Assert.Equal("x", ((TextAsset)AssetMgr.LoadAssetAtPath("X")).text);

        // After Restart, both objects are destroyed, Lua's App.OnDestroy has run, and the old
        // LuaState can still answer DoString.
        app.GetComponent<AppManager>().Restart();
        Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "switch", 20));
        Assert.False(app);
        Assert.False(other);
        Assert.Equal(true, lua.DoString("return destroyed")[0]);
        // A new AppManager on the switch scene must load the same bundle entry again.
        new GameObject("App").AddComponent<AppManager>();
        Engine.RunFrame();
        Assert.Equal("x", ((TextAsset)AssetMgr.LoadAssetAtPath("X")).text);
    }

    [Fact]
    public void LogUtilWritesEachTypeToItsDayFile()
    {
        TestHost.NewPlayer();
        new GameObject("Log").AddComponent<LogUtil>();
        Engine.RunFrame();
        Debug.Log("hello log");
        Debug.LogError("bad thing");

        // Each log type goes to Log/<TYPE>/<yyyyMMdd>.txt under persistentDataPath.
        string day = DateTime.Now.ToString("yyyyMMdd") + ".txt";
        string log = Path.Combine(Application.persistentDataPath, "Log");
        // A debug entry is a timestamp, a space, the bracketed type and the message on a single
        // line.
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d \[DEBUG\]hello log\r?\n$", File.ReadAllText(Path.Combine(log, "DEBUG", day)));
        // The error file holds the message line plus further lines, one of which names this test
        // method.
        string[] error = File.ReadAllLines(Path.Combine(log, "ERROR", day));
        Assert.EndsWith(" [ERROR]bad thing", error[0]);
        Assert.Contains("[ERROR]", error[1]);
        Assert.Contains(nameof(LogUtilWritesEachTypeToItsDayFile), string.Join("\n", error));
    }

    [Fact]
    public void SchedulerRepeatsUntilRemoved()
    {
        TestHost.NewPlayer();
        Scheduler scheduler = new GameObject("S").AddComponent<Scheduler>();
        int calls = 0;
        // The returned handle identifies the schedule for removeSchedule; at a 0.1 interval, 30
        // frames should give 8 to 10 calls.
        uint handle = scheduler.registerSchedule(dt => calls++, 0.1f, 0);
        for (int i = 0; i < 30; i++) Engine.RunFrame();
        Assert.InRange(calls, 8, 10);
        scheduler.removeSchedule(handle);
        int before = calls;
        for (int i = 0; i < 10; i++) Engine.RunFrame();
        Assert.Equal(before, calls);
    }

    [Fact]
    public void InitBundlePathPrefersThePersistentCopy()
    {
        TestHost.NewPlayer();
        StreamingFileUtil.InitStreamPath();
        PersistentFileUtil.InitPersistentPath();
        // Without a persistent copy, the init path is the streaming AB path.
        Assert.Equal(StreamingFileUtil.GetABPath("script.assetsbundle"), AssetMgr.GetInitBundlePath("script.assetsbundle"));
        string copy = Path.Combine(Application.persistentDataPath, "AB", "script.assetsbundle");
        // An empty file is enough to be preferred, since only its presence is tested.
        File.WriteAllText(copy, "");
        Assert.Equal(copy, AssetMgr.GetInitBundlePath("script.assetsbundle"));
    }
}
