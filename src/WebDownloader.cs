using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Downloads a queue of files through URLDownloader, one at a time. A file is named by its MD5 as
/// the bundle lists name bundles ("hash.assetsbundle" or "hash_x.assetsbundle"), which CheckMd5
/// checks it against.
/// </summary>
public class WebDownloader
{
    // Over the whole queue, 0 to 1.
    public float progrsss;

    List<string[]> _tasks = new List<string[]>();
    URLDownloader _loader;
    int _index;
    uint _scheHandle;

    /// <summary>
    /// url, savePath and saveName, as URLDownloader.setDownloadInfo takes them: savePath ends with
    /// a separator and must exist.
    /// </summary>
    public void AddDwonloadTask(string url, string savePath, string saveName)
    {
        _tasks.Add(new string[] { url, savePath, saveName });
    }

    public void StartDwonload()
    {
        _index = -1;
        _loader = null;
        progrsss = 0;
        _scheHandle = AppManager.scheduler.registerSchedule(update, 0.1f, 0);
    }

    // A file on disk is resumed from its length; a task that fails is passed over.
    void update(float dt)
    {
        if (_loader != null && _loader.isRunning)
        {
            progrsss = (_index + Math.Min(_loader.percent, 10000) / 10000f) / _tasks.Count;
            return;
        }
        if (++_index >= _tasks.Count)
        {
            progrsss = 1;
            AppManager.scheduler.removeSchedule(_scheHandle);
            return;
        }
        progrsss = (float)_index / _tasks.Count;
        string[] t = _tasks[_index];
        _loader = new URLDownloader();
        _loader.setDownloadInfo(t[0], t[1], t[2], true);
        _loader.launchDonwload();
    }

    /// <summary>
    /// Deletes each file whose MD5 is not the one its name carries, so the next download fetches it
    /// whole; a missing file counts as bad (its folder may be missing too).
    /// </summary>
    public void CheckMd5()
    {
        using (MD5 md5 = MD5.Create())
        {
            foreach (string[] t in _tasks)
            {
                string file = t[1] + t[2];
                string hash = Path.GetFileNameWithoutExtension(t[2]).Split('_')[0];
                string sum = File.Exists(file) ? BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "") : "";
                if (!sum.Equals(hash, StringComparison.OrdinalIgnoreCase))
                {
                    Debug.LogWarning("WebDownloader>>CheckMd5>>bad file::" + file);
                    if (sum.Length > 0) File.Delete(file);
                }
            }
        }
    }
}
