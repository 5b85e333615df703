/*
 * Downloads a compressed text file over WWW inside a coroutine run by LuaManager.instance, then
 * passes the decompressed UTF-8 text to a callback. The callback, when given, is called once per
 * request: with the text on success, or with an empty string on an error or an empty response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;
using System.Text;

namespace DOE
{
    //Analyze the file with WWW
    public class WAsset
    {
        public WAsset()
        {
        }

        public void LoadWWWText(string url, Action<string> back)
        {
            LuaManager.instance.StartCoroutine(loadText(url, back));
        }

        private IEnumerator loadText(string url, Action<string> back)
        {
            // Backslashes become slashes, and the current tick count is appended as a query value,
            // so each request has a distinct URL and no cached copy is reused.
            Util.Log(url);
            // Start a download of the given URL
            WWW www = new WWW(url.Replace("\\", "/") + "?verion=" + DateTime.Now.Ticks);

            // Wait for download to complete
            yield return www;

            // Success needs no error and a non-empty body; the body is decompressed with
            // LZCompresser before decoding.
            if (string.IsNullOrEmpty(www.error) && www.bytes.Length > 0)
            {
                string text = System.Text.Encoding.UTF8.GetString(LZCompresser.DecompressForByte(www.bytes));
                www.Dispose();
                www = null;
                if (back != null)
                {
                    back(text);
                }
            }
            else
            {
                // On failure the request is still disposed and the callback still runs, with an
                // empty string, before the URL is logged.
                www.Dispose();
                www = null;
                if (back != null)
                {
                    back(string.Empty);
                }
                Util.Log("WAsset>>loadText>>can't connect::" + url);
            }
        }
    }
}
