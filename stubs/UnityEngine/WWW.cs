// Stand-in for the engine's WWW: http(s) through HttpClient, file paths read from disk; a coroutine that
// yields it waits until it is done. As the engine finishes requests in its frame loop, it is never done
// in the frame it was made in.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        readonly Task m_Task;
        readonly int m_Frame = Time.frameCount;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        long m_Received, m_Length = -1;

        public WWW(string url)
        {
            this.url = url;
            m_Task = Task.Run(() => Fetch(url));
        }

        async Task Fetch(string u)
        {
            try
            {
                if (u.StartsWith("http://") || u.StartsWith("https://"))
                {
                    using (HttpResponseMessage resp = await s_Client.GetAsync(u, HttpCompletionOption.ResponseHeadersRead))
                    {
                        m_Length = resp.Content.Headers.ContentLength ?? -1;
                        using (Stream s = await resp.Content.ReadAsStreamAsync())
                        using (var ms = new MemoryStream())
                        {
                            var buf = new byte[8192];
                            int n;
                            while ((n = await s.ReadAsync(buf, 0, buf.Length)) > 0) { ms.Write(buf, 0, n); m_Received += n; }
                            m_Bytes = ms.ToArray();
                        }
                        if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                else
                {
                    m_Bytes = File.ReadAllBytes(u.StartsWith("file://") ? u.Substring(7) : u);
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
        }

        public string url { get; }
        public bool isDone { get { return m_Task.IsCompleted && Time.frameCount > m_Frame; } }
        public float progress { get { return isDone ? 1f : m_Length > 0 ? (float)m_Received / m_Length : 0f; } }
        public string error { get { return isDone ? m_Error : null; } }
        public byte[] bytes { get { return isDone ? m_Bytes : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !isDone; } }
        /// <summary>
        /// Dispose does nothing in this stub, so the fetch runs on to its end. The engine's WWW
        /// aborts an unfinished request and frees its data when disposed.
        /// </summary>
        public void Dispose() { }
    }
}
