/*
 * Runs the download classes against local HttpListener servers on 127.0.0.1. VersionFile, HotFile
 * and AssetFile are driven from Lua; DownQueuest and URLDownloader from C#; WebDownloader from
 * Lua. Server serves a lock-guarded path-to-bytes map, answers Range with 206 and records each
 * Range header; AnswerServer gives every request to a callback for behaviour that Server lacks.
 * Start builds the Lua state, puts a Scheduler on AppManager and writes the packaged list files.
 * Run then pumps engine frames until a condition holds, and files named through AB land in the
 * persistent AB folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DOE;
using LuaFramework;
using UnityEngine;
using Xunit;

public class DownloadTests
{
    /// <summary>The test's own server on 127.0.0.1: files by path (404 for others), Range answered with 206.</summary>
    sealed class Server : IDisposable
    {
        /// <summary>
        /// Files is locked both by Put on the test thread and by Loop on a pool thread.
        /// </summary>
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        /// <summary>
        /// Each entry is "path range", e.g. "f.bin bytes=20000-".
        /// </summary>
        public readonly List<string> Ranges = new List<string>();
        public readonly string Url;
        readonly HttpListener _l = new HttpListener();

        public Server()
        {
            Url = Listen(_l);
            // Loop answers one request at a time, in arrival order.
            Task.Run(Loop);
        }

        async Task Loop()
        {
            while (true)
            {
                HttpListenerContext c;
                // GetContextAsync throws once Dispose closes the listener, and that ends the loop.
                try { c = await _l.GetContextAsync(); } catch { return; }
                // Every answer is held back 20 ms, so a download spans several frames.
                await Task.Delay(20);
                string path = c.Request.Url.AbsolutePath.TrimStart('/'), range = c.Request.Headers["Range"];
                byte[] body;
                lock (Files) { Files.TryGetValue(path, out body); if (range != null) Ranges.Add(path + " " + range); }
                // Unknown paths get a 404 with an empty body.
                if (body == null) c.Response.StatusCode = 404;
                else
                {
                    // Only the open-ended "bytes=N-" form is parsed. Substring(6) drops "bytes="
                    // and TrimEnd('-') leaves N, e.g. "bytes=20000-" gives 20000.
                    int from = range == null ? 0 : int.Parse(range.Substring(6).TrimEnd('-'));
                    if (range != null) c.Response.StatusCode = 206;
                    // Content length is what remains after the start offset.
                    c.Response.ContentLength64 = body.Length - from;
                    c.Response.OutputStream.Write(body, from, body.Length - from);
                }
                c.Response.Close();
            }
        }

        public void Put(string path, byte[] body) { lock (Files) Files[path] = body; }
        /// <summary>The text as a bare LZ4 block, made by another encoder than the one the game uses.</summary>
        public void Text(string path, string text)
        {
            // The output buffer is sized by MaximumOutputSize, and Encode returns how many bytes
            // it used, which Take keeps.
            byte[] raw = Encoding.UTF8.GetBytes(text), block = new byte[K4os.Compression.LZ4.LZ4Codec.MaximumOutputSize(raw.Length)];
            Put(path, block.Take(K4os.Compression.LZ4.LZ4Codec.Encode(raw, block)).ToArray());
        }
        public void Dispose() { _l.Close(); }
    }

    /// <summary>Starts the listener on a free port of 127.0.0.1; gives its URL.</summary>
    static string Listen(HttpListener l)
    {
        // Port 0 lets the system pick a free port. It is read and the socket released before
        // HttpListener binds it.
        var t = new TcpListener(IPAddress.Loopback, 0);
        t.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)t.LocalEndpoint).Port + "/";
        t.Stop();
        // HttpListener prefixes must end in '/', which the URL does.
        l.Prefixes.Add(url);
        l.Start();
        return url;
    }

    /// <summary>A server on 127.0.0.1 that gives each request, on its own task, to the answer it was made with.</summary>
    sealed class AnswerServer : IDisposable
    {
        public readonly string Url;
        readonly HttpListener _l = new HttpListener();

        public AnswerServer(Action<HttpListenerContext> answer)
        {
            Url = Listen(_l);
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext c;
                    try { c = await _l.GetContextAsync(); } catch { return; }
                    // Each request is answered on its own task, so the two downloads behind the
                    // Barrier test are served at once. Close ends the response after the callback,
                    // and any exception is dropped.
                    _ = Task.Run(() => { try { answer(c); c.Response.Close(); } catch { } });
                }
            });
        }

        public void Dispose() { _l.Close(); }
    }

    static LuaInterface.LuaState Start(Dictionary<string, string> packaged)
    {
        var lua = TestHost.Lua();
        // The downloads use this scheduler, and the DownQueuest test reads its private schedules
        // list at the end.
        AppManager.scheduler = new GameObject("App").AddComponent<Scheduler>();
        foreach (var p in packaged)
            File.WriteAllText(Path.Combine(Application.dataPath, "Resources", "data", p.Key + ".txt"), p.Value);
        return lua;
    }

    // Frames with a little real time between them, so the network and worker threads get on (up to
    // half a minute, for a loaded machine).
    static bool Run(Func<bool> done) { return Engine.RunUntil(() => { Thread.Sleep(2); return done(); }, 15000); }

    /// <summary>
    /// A fixed seed gives the same bytes on every run.
    /// </summary>
    static byte[] Bytes(int n, int seed) { var b = new byte[n]; new Random(seed).NextBytes(b); return b; }

    /// <summary>
    /// AB("") gives the AB folder itself, as the WebDownloader test uses.
    /// </summary>
    static string AB(string name) { return PersistentFileUtil.GetABName(name); }

    [Fact]
    public void VersionFileFromLuaFollowsTheVersionRule()
    {
        var lua = Start(new Dictionary<string, string> { { "version", "1.0.0:1" } });
        var s = new Server();
        // The packaged version is "1.0.0:1" and the server offers "1.0.1:2".
        s.Text("version.txt", "1.0.1:2");
        lua.DoString(@"V = {}
            function V.Check(url)
                V.ok = nil
                local cb = function(self, ok) self.ok = ok end
                V.f = DOE.VersionFile.New('data/version', url, 'version.txt', cb, V)
                V.f:StartLoadWWW(cb)
            end");
        Func<object[]> check = () =>
        {
            lua.GetFunction("V.Check").Call(s.Url);
            Assert.True(Run(() => lua.DoString("return V.ok ~= nil")[0] is true));
            return lua.DoString("return V.ok, V.f:isDown(), V.f.serverTxt");
        };
        // Returned in order: the callback's result, isDown and the server text.
        Assert.Equal(new object[] { true, true, "1.0.1:2" }, check());
        lua.DoString("V.f:DownFile()");
        // DownFile writes the server text into the persistent AB folder.
        Assert.Equal("1.0.1:2", File.ReadAllText(AB("version.txt")));
        Assert.Equal("1.0.1:2", lua.DoString("V.f:RefreshPersistent() return V.f.curTxt")[0]);
        // Once the persistent copy matches the server, the result is false.
        Assert.Equal(new object[] { false, false, "1.0.1:2" }, check());
        s.Text("version.txt", "1.0.2:2");
        // Only the part before the colon changed (1.0.1 to 1.0.2, with 2 after it both times).
        // This gives true but isDown false, while the first check, where the part after the colon
        // went from 1 to 2, gave isDown true.
        Assert.Equal(new object[] { true, false, "1.0.2:2" }, check());
        // Checking alone does not write the file.
        Assert.Equal("1.0.1:2", File.ReadAllText(AB("version.txt")));
        s.Dispose();
        // With the server gone, the callback gets false and serverTxt is empty.
        Assert.Equal(new object[] { false, false, "" }, check());
    }

    [Fact]
    public void HotFileAndAssetFileFromLuaListWhatToDownload()
    {
        var lua = Start(new Dictionary<string, string> { { "ablist", "a:b1.ab:Assets/x/a.png:1:0" } });
        // The persistent copy lists only b, in b2.ab.
        File.WriteAllText(AB("ablist.txt"), "b:b2.ab:Assets/x/b.png:1:0");
        using var s = new Server();
        s.Text("ablist.txt", "a:b1.ab:Assets/x/a.png:1:0\nb:b2.ab:Assets/x/b.png:1:0\nc:b3.ab:Assets/y/c.png:2:0\nd:b3.ab:Assets/y/d.png:2:0\ne:b4.ab:Assets/z/e.png:3:1");
        lua.DoString(@"H = {}
            function H.Check(url)
                local hb = function(self, ok) self.hot = ok end
                local ab = function(self, ok) self.asset = ok end
                H.h = DOE.HotFile.New('data/ablist', url, 'ablist.txt', hb, H)
                H.h:StartLoadWWW(hb)
                H.a = DOE.AssetFile.New('data/ablist', url, 'ablist.txt', ab, H)
                H.a:StartLoadWWW(ab)
            end");
        lua.GetFunction("H.Check").Call(s.Url);
        Assert.True(Run(() => lua.DoString("return H.hot ~= nil and H.asset ~= nil")[0] is true));
        object[] r = lua.DoString("return H.hot, H.asset, H.h.bundleDownLists, H.h.bundleDownList, H.h.assetDownList, H.a.bundleDownLists");
        Assert.Equal(new object[] { true, true }, r.Take(2));
        // b2.ab, the bundle in the persistent copy, is not listed; b1, b3 and b4 are.
        Assert.Equal(new[] { "b1.ab", "b3.ab", "b4.ab" }, r[2]);
        // The two assets of b3.ab are grouped under its entry, at index 1.
        Assert.Equal(new[] { "c", "d" }, ((DownTextVO[])r[3])[1].assetlist.Select(a => a.assetname));
        // A bundle with one asset is listed by its path, and b3.ab, with two assets, by their
        // folder "Assets/y".
        Assert.Equal(new[] { "Assets/x/a.png", "Assets/y", "Assets/z/e.png" }, r[4]);
        Assert.Equal(new[] { "b3.ab", "AB", "Lua" }, r[5]);
    }

    [Fact]
    public void DownQueuestSavesPacksAndRestartsTheFailedOne()
    {
        Start(new Dictionary<string, string> { { "ablist", "a:b0.ab:Assets/x/a.png:1:0" } });
        using var s = new Server();
        // The server's list has the last field 0 on both lines. At first only AB/b1.ab is served,
        // so b2.ab fails.
        s.Text("ablist.txt", "p:b1.ab:Assets/p/p.png:4:0\nq:b2.ab:Assets/q/q.png:5:0");
        byte[] b1 = Bytes(30000, 1), b2 = Bytes(9000, 2);
        s.Put("AB/b1.ab", b1);
        var hot = new HotFile("data/ablist", s.Url, "ablist.txt", null, null);
        hot.StartLoadWWW(null);
        Assert.True(Run(() => hot.downTextDic != null));
        var q = new DownQueuest();
        q.SetDownTxtName("ablist.txt");
        var seen = new List<string>();
        // Each report is logged as "bundle state progress".
        q.OnStartDown(s.Url, hot.bundleDownList, vo => seen.Add(vo.bundlename + " " + vo.state + " " + vo.queuevo.progress));
        // The expected states are 1, 2 and -1. b2.ab reports -1 while its file is missing, and
        // b1.ab reaches state 2 at progress 1.
        Assert.True(Run(() => seen.Any(l => l.StartsWith("b2.ab -1 ")) && seen.Contains("b1.ab 2 1")));
        Assert.Contains("b1.ab 1 1", seen);
        Assert.Contains("b2.ab 1 1", seen);
        s.Put("AB/b2.ab", b2);
        // Once the file is served, OnRestartDown retries the failed bundle.
        q.OnRestartDown();
        Assert.True(Run(() => seen.Contains("b2.ab 2 2")));
        Assert.Contains("b2.ab 1 2", seen);
        // Exactly two state-2 reports, so b1.ab is not fetched again on restart.
        Assert.Equal(2, seen.Count(l => l.Split(' ')[1] == "2"));
        Assert.Equal(b1, File.ReadAllBytes(AB("b1.ab")));
        Assert.Equal(b2, File.ReadAllBytes(AB("b2.ab")));
        // After each pack is saved, its line in the persistent list has its last field switched
        // from 0 to 1.
        Assert.Equal(new[] { "p:b1.ab:Assets/p/p.png:4:1", "q:b2.ab:Assets/q/q.png:5:1" }, File.ReadAllLines(AB("ablist.txt")));
        // The assert after this reads the scheduler's private schedules field by reflection.
        q.OnStopDown();
        // The restart after the error started no second worker and poll, so stopping leaves no poll.
        Assert.Empty((System.Collections.IList)typeof(Scheduler).GetField("schedules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppManager.scheduler));
    }

    [Fact]
    public void URLDownloaderFetchesAndResumesWithRange()
    {
        Start(new Dictionary<string, string>());
        using var s = new Server();
        byte[] data = Bytes(50000, 3);
        s.Put("f.bin", data);
        string dir = Application.persistentDataPath + "/";
        // part.bin starts with the first 20000 bytes, so its download must resume, as the Range
        // entry checked after the loop shows.
        File.WriteAllBytes(dir + "part.bin", data.Take(20000).ToArray());
        foreach (string name in new[] { "whole.bin", "part.bin" })
        {
            var d = new URLDownloader();
            d.setDownloadInfo(s.Url + "f.bin", dir, name, true);
            d.launchDonwload();
            Assert.True(Run(() => !d.isRunning));
            Assert.Equal(data, File.ReadAllBytes(dir + name));
        }
        Assert.Contains("f.bin bytes=20000-", s.Ranges);
        // Two at once, their chunks sent at the same moments: each file gets its own bytes.
        byte[] a = Bytes(400000, 6), b = Bytes(400000, 7);
        // Two participants: each chunk write waits for both handlers, so the chunks of the two
        // 400000-byte bodies go out interleaved, 400 chunks of 1000 each.
        var both = new Barrier(2);
        using (var pair = new AnswerServer(c =>
        {
            byte[] body = c.Request.Url.AbsolutePath == "/a" ? a : b;
            c.Response.ContentLength64 = body.Length;
            for (int i = 0; i < body.Length; i += 1000)
            {
                // The 5000 ms timeout keeps one handler from hanging if the other stops.
                both.SignalAndWait(5000);
                c.Response.OutputStream.Write(body, i, 1000);
            }
        }))
        {
            var d1 = new URLDownloader();
            var d2 = new URLDownloader();
            d1.setDownloadInfo(pair.Url + "a", dir, "a.bin", true);
            d2.setDownloadInfo(pair.Url + "b", dir, "b.bin", true);
            d1.launchDonwload();
            d2.launchDonwload();
            Assert.True(Run(() => !d1.isRunning && !d2.isRunning));
            Assert.Equal(a, File.ReadAllBytes(dir + "a.bin"));
            Assert.Equal(b, File.ReadAllBytes(dir + "b.bin"));
        }
        // A server that ignores the range answers 200 with the whole file, which replaces the part on disk.
        using (var whole = new AnswerServer(c => c.Response.OutputStream.Write(data)))
        {
            File.WriteAllBytes(dir + "part2.bin", data.Take(20000).ToArray());
            var d = new URLDownloader();
            d.setDownloadInfo(whole.Url + "f.bin", dir, "part2.bin", true);
            d.launchDonwload();
            Assert.True(Run(() => !d.isRunning));
            // The 20000 bytes already on disk are replaced, not appended to.
            Assert.Equal(data, File.ReadAllBytes(dir + "part2.bin"));
        }
        // No length given and chunks 13 s apart: the download runs on past 25 s to the end.
        using (var slow = new AnswerServer(c =>
        {
            // Chunked transfer sends no length. Three 10000-byte chunks with 13 s between them
            // take about 26 s.
            c.Response.SendChunked = true;
            for (int i = 0; i < 30000; i += 10000)
            {
                if (i > 0) Thread.Sleep(13000);
                c.Response.OutputStream.Write(data, i, 10000);
            }
        }))
        {
            var d = new URLDownloader();
            d.setDownloadInfo(slow.Url + "f.bin", dir, "slow.bin", true);
            d.launchDonwload();
            // This wait is 30000 ms, longer than Run's, to cover the two 13 s gaps.
            Assert.True(Engine.RunUntil(() => { Thread.Sleep(2); return !d.isRunning; }, 30000));
            Assert.Equal(data.Take(30000), File.ReadAllBytes(dir + "slow.bin"));
        }
    }

    [Fact]
    public void WebDownloaderFromLuaDownloadsAndChecksMd5()
    {
        var lua = Start(new Dictionary<string, string>());
        using var s = new Server();
        byte[] good = Bytes(25000, 4), bad = Bytes(3000, 5);
        // n1 carries good's MD5 in lower-case hex; n2 carries it in upper case with a "_v" suffix
        // but is served bad, whose bytes do not hash to it.
        string n1 = Convert.ToHexString(MD5.HashData(good)).ToLower() + ".assetsbundle";
        string n2 = Convert.ToHexString(MD5.HashData(good)) + "_v.assetsbundle";
        s.Put(n1, good);
        s.Put(n2, bad);
        string dir = AB("") + "/";
        lua.DoString(@"W = {}
            function W.Go(url, path, a, b)
                W.d = WebDownloader.New()
                W.d:AddDwonloadTask(url .. a, path .. 'gone/', a)
                W.d:AddDwonloadTask(url .. a, path, a)
                W.d:AddDwonloadTask(url .. b, path, b)
                W.d:StartDwonload()
            end");
        lua.GetFunction("W.Go").Call(s.Url, dir, n1, n2);
        var progress = new List<double>();
        var logs = new List<string>();
        Application.LogCallback onLog = (text, stack, type) => logs.Add(text);
        Application.logMessageReceived += onLog;
        // progrsss is sampled once per frame until it reaches 1; the samples must include a value
        // strictly between 0 and 1.
        Assert.True(Run(() => { progress.Add((double)lua.DoString("return W.d.progrsss")[0]); return progress.Last() >= 1; }));
        Application.logMessageReceived -= onLog;
        Assert.Contains("eOpenFileFailed", logs);
        Assert.Contains(progress, p => p > 0 && p < 1);
        // Downloading alone keeps n2's bad bytes.
        Assert.Equal(bad, File.ReadAllBytes(dir + n2));
        lua.DoString("W.d:CheckMd5()");
        Assert.Equal(good, File.ReadAllBytes(dir + n1));
        // After CheckMd5, n1 stays and n2, whose bytes do not match its name, is deleted.
        Assert.False(File.Exists(dir + n2));
    }
}
