/*
 * Bootstraps the app from a persistent GameObject. Start sets runtime options, then InitComponent
 * finds or adds the Scheduler and LuaManager (and a GCloudVoiceManager when PredefineUtil.IsVoice
 * is set) and publishes them through static fields. InitData then sets up file paths, resets
 * AssetMgr and starts Lua with App/Main.lua. Restart tears down the active scene and this object,
 * then loads the "switch" scene. OnDestroy gives Lua a chance to run App.OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;
using UnityEngine.SceneManagement;
using DOE;

public class AppManager : MonoBehaviour
{
    public AppManager()
    {
    }
    
    public bool isPlayLaunchAnim;
    /// <summary>
    /// Static handle assigned in InitComponent; it is null until this component's Start has run.
    /// </summary>
    public static LuaManager luaClient;

    public static Scheduler scheduler;
    // 用于控制场景切换，系统退出等动作(好像整个脚本只做这么点事情啊)
    private static GameObject mainObject = null;
    public static GameObject getMainObject()
    {
        return mainObject;
    }

    // Use this for initialization
    void Start()
    {
        // 禁止定屏 锁定帧数
        Application.runInBackground = true; 
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Caps rendering at 30 frames per second; runInBackground keeps the game updating while
        // unfocused.
        Application.targetFrameRate = 30;
        // 先加载资源 再加载事件的部分 否则收不到游戏内各种相关事件啊
        InitComponent();
        // InitData must come after InitComponent, because InitLua calls into luaClient, which
        // InitComponent assigns.
        InitData();
        
        Input.multiTouchEnabled = false;
    }

	void InitData()
	{
        StreamingFileUtil.InitStreamPath();
        PersistentFileUtil.InitPersistentPath();

        AssetMgr.ResetInit(); 
        InitLua();
    }

    void InitComponent()
    {
        // Recorded before DontDestroyOnLoad so getMainObject returns the object that survives
        // scene loads.
        mainObject = this.gameObject;      
        luaClient = this.gameObject.GetComponent<LuaManager>();
        scheduler = this.gameObject.GetComponent<Scheduler>();
        if(scheduler == null)
            scheduler = this.gameObject.AddComponent<Scheduler>();
        // 使用的是proxy
        if (luaClient == null) 
            luaClient = this.gameObject.AddComponent<LuaManager>();

        // 语音管理器
        if(PredefineUtil.IsVoice)
        {
            if(!this.gameObject.GetComponent<GCloudVoiceManager>())
                this.gameObject.AddComponent<GCloudVoiceManager>();
        }

        // 防止应用退出。
        DontDestroyOnLoad(mainObject);
    }

    //初始化Lua代码,加载Lua文件
    void InitLua()
    {
        // InitStart has to run before DoFile so the Lua state exists when Main.lua is executed.
        luaClient.InitStart();
        luaClient.DoFile("App/Main.lua");
    }

	void OnDestroy()
	{
        LuaManager mgr = this.gameObject.GetComponent<LuaManager>();
        if(mgr)
        {
            // Looks the LuaManager up again instead of using the static field, and skips the Lua
            // call when the component is gone.
            mgr.CallFunction("App.OnDestroy");
        }     
	}

    /// <summary>
    /// This object is DontDestroyOnLoad, so it is not among the active scene's roots and must be
    /// destroyed separately before the single-mode load of "switch".
    /// </summary>
    private IEnumerator SwitchScene()
    {
        yield return new WaitForSeconds(0.1f);

        Scene curScene = SceneManager.GetActiveScene();
        GameObject[] rootObjs = curScene.GetRootGameObjects();
        foreach(var obj in rootObjs)
            DestroyImmediate(obj);

        SceneManager.UnloadScene(curScene.buildIndex);

        DestroyImmediate(this.gameObject);
        SceneManager.LoadScene("switch", LoadSceneMode.Single);

        yield return 0;
    }

    public void Restart()
    {
        StartCoroutine(SwitchScene());
    }
}
