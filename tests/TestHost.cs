using System;
using System.Collections.Generic;
using System.IO;
using DOE;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Acts as the engine's host for the tests: one data root per run, laid anew for each test, and a clean scene.
/// </summary>
public static class TestHost
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    static TestHost()
    {
        AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (Directory.Exists(Root)) Directory.Delete(Root, true); };
    }

    /// <summary>
    /// Quits what the last test left, lays the data folders anew with the Lua folder (and the extra
    /// scripts, name to text) packed into the script bundle, and opens an empty scene "test".
    /// </summary>
    public static void NewPlayer(Dictionary<string, string> scripts = null)
    {
        Engine.Quit();
        if (Directory.Exists(Root)) Directory.Delete(Root, true);
        string lua = Path.Combine(Root, "Lua");
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Lua"), "*.lua", SearchOption.AllDirectories))
        {
            string to = Path.Combine(lua, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "Lua"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(file, to);
        }
        if (scripts != null)
            foreach (var script in scripts)
            {
                string to = Path.Combine(lua, script.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.WriteAllText(to, script.Value);
            }
        Host.Prepare(Root, lua);
        SceneManager.LoadScene("test");
    }

    /// <summary>
    /// The script runtime as AppManager starts it (paths, AssetMgr, a LuaManager with InitStart), on a
    /// new object; gives its LuaState.
    /// </summary>
    public static LuaState Lua(Dictionary<string, string> scripts = null)
    {
        NewPlayer(scripts);
        StreamingFileUtil.InitStreamPath();
        PersistentFileUtil.InitPersistentPath();
        AssetMgr.ResetInit();
        LuaManager mgr = new GameObject("Lua").AddComponent<LuaManager>();
        mgr.InitStart();
        return mgr.lua;
    }
}
