/*
 * Drives the GCloudVoiceManager that AppManager adds, through key application, recording, upload,
 * download, playback and speech-to-text. Completion notices are read from a Lua listener after
 * frames run. It then checks that the voice file cache keeps only the newest 30 recordings. A
 * second test runs UMengSDK from Lua and checks the calls it hands to the static recorder
 * Umeng.Analytics.Calls, including a Login that fails on an empty table.
 */
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class SdkTests
{
    [Fact]
    public void VoiceNoticesReachLuaOverFramesAndCacheKeepsNewest30()
    {
        TestHost.NewPlayer();
        var app = new GameObject("App");
        app.AddComponent<GlobalConfig>();
        app.AddComponent<AppManager>();
        Engine.RunFrame();
        GCloudVoiceManager m = app.GetComponent<GCloudVoiceManager>();
        LuaState lua = LuaManager.instance.lua;
        lua.DoString("notes = {} function OnVoice(kind, ...) last = kind notes[#notes + 1] = table.concat({tostring(kind), ...}, ' ') end");
        // Before InitVoiceEngine, ApplyMessageKey returns 2; after setup the same call returns 0.
        Assert.Equal(2, m.ApplyMessageKey(5000));
        Assert.Equal(0, m.InitVoiceEngine("p1"));
        m.RegisterChatVoiceCallback();
        m.AddListener(lua.GetFunction("OnVoice"));
        m.SetPollEnabled(true);
        string rec = m.GetRecordPath() + "a.dat";
        // Each call returns 0 on success, so a zero sum checks all four at once.
        Assert.Equal(0, m.ApplyMessageKey(5000) + m.StartRecording(rec) + m.StopRecording() + m.UploadRecordedFile(rec, 5000));
        Engine.RunFrame();
        // notes[2] is the upload notice "MSG_ON_UPLOADFILE_COMPLETE 2 rec id", and its fourth word
        // is the file id. Splitting on spaces only works while rec contains no space.
        string id = ((string)lua.DoString("return notes[2]")[0]).Split(' ')[3];
        string down = m.GetCashPath() + id + ".dat";
        Assert.Equal(0, m.DownloadRecordedFile(id, down, 5000));
        Engine.RunFrame();
        Assert.Equal(0, m.PlayRecordedFile(down) + m.PlayRecordedFile(rec));
        Engine.RunFrame();
        Assert.False(m.IsPlaying());
        Assert.Equal(0, m.SpeechToText(id));
        Engine.RunFrame();
        // There is one notice per completed call, and the two PlayRecordedFile calls yield a
        // single PLAYFILE notice, the one for down.
        Assert.Equal(string.Join("\n", "MSG_ON_APPLY_AUKEY_COMPLETE 1", $"MSG_ON_UPLOADFILE_COMPLETE 2 {rec} {id}",
            $"MSG_ON_DOWNFILE_COMPLETE 3 {down} {id}", $"MSG_ON_PLAYFILE_COMPLETE 5 {down}", "MSG_ON_SPEECH_TO_TEXT 7"),
            lua.DoString("return table.concat(notes, '\\n')")[0]);
        Assert.Equal(true, lua.DoString("return last == gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_SPEECH_TO_TEXT")[0]);

        // Thirty more recordings push the count past 30, so rec, the oldest, is deleted while
        // 0.dat stays, and the cache entry for id reads empty.
        for (int i = 0; i < 30; i++)
        {
            string file = m.GetRecordPath() + i + ".dat";
            m.StartRecording(file);
            m.StopRecording();
            m.UploadRecordedFile(file, 5000);
        }
        Engine.RunFrame();
        Assert.False(File.Exists(rec));
        Assert.True(File.Exists(m.GetRecordPath() + "0.dat"));
        Assert.Equal("", m.GetVoiceCash(id));
    }

    [Fact]
    public void UMengSDKHandsLuaCallsToAnalytics()
    {
        LuaState lua = TestHost.Lua();
        // Init is given 3.9, but the recorder receives 3. pcall on Login with an empty table
        // returns false as Report's first result.
        lua.DoString(@"function Report(info)
            local sdk = UMengSDK.New()
            sdk:Init(info, 3.9) sdk:Login(info) sdk:Logout(info) sdk:GameCenter('pay', info) sdk:RegisterAccount('u7', info)
            return pcall(sdk.Login, sdk, {}) end");
        var info = new Dictionary<string, string> { ["uid"] = "u7" };
        // Calls is static and shared between tests, so it is cleared before this run.
        Umeng.Analytics.Calls.Clear();
        Assert.Equal(false, lua.GetFunction("Report").Call(info)[0]);
        // GameCenter reaches Analytics as an Event call.
        Assert.Equal(new[] { "Init", "Login", "Logout", "Event", "RegisterAccount" }, Umeng.Analytics.Calls.ConvertAll(c => c.Key));
        Assert.Equal(new object[] { info, 3 }, Umeng.Analytics.Calls[0].Value);
        Assert.Equal(new object[] { "pay", info }, Umeng.Analytics.Calls[3].Value);
        Assert.Equal(new object[] { "u7", info }, Umeng.Analytics.Calls[4].Value);
        // Login and Logout pass on the same dictionary object that Lua received.
        Assert.All(Umeng.Analytics.Calls.GetRange(1, 2), c => Assert.Same(info, c.Value[0]));
    }
}
