/*
 * Start looks up this same component and calls launch. That runs a coroutine which unloads unused
 * assets, waits 0.1 seconds, forces garbage collection, waits again and then loads the "launch"
 * scene in single mode.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;

public class Launcher : MonoBehaviour
{
    public Launcher()
    {
    }

    // Use this for initialization
    void Start()
    {
        Launcher initer = gameObject.GetComponent<Launcher>();
        initer.launch();
    }

    private IEnumerator launchScene()
    {
        Resources.UnloadUnusedAssets();
        yield return new WaitForSeconds(0.1f);
        System.GC.Collect();
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("launch", LoadSceneMode.Single);
    }

    public void launch()
    {
        StartCoroutine(launchScene());
    }
}
