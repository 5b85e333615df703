// Stand-in for the engine's Application, Debug, Screen, Input, Resources and TextAsset. The host sets the
// three data folders before first use; every Debug.Log* prints to the console and raises logMessageReceived.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static string dataPath { get; set; }
        public static string persistentDataPath { get; set; }
        public static string temporaryCachePath { get; set; }
        /// <summary>
        /// The platform is fixed to LinuxPlayer whatever machine runs the code, unlike the engine,
        /// which reports the platform it is actually running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// isPlaying is fixed to true here, while the engine gives false in the editor outside play
        /// mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool runInBackground { get; set; }
        /// <summary>
        /// Setting targetFrameRate changes nothing here, because a frame runs only when
        /// Engine.RunFrame is called, whereas the engine paces its frames by this value.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The thread that runs the frames; the log event is raised on it only, as the engine does.</summary>
        internal static int s_MainThread = Environment.CurrentManagedThreadId;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (Environment.CurrentManagedThreadId == s_MainThread) logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string stack = new System.Diagnostics.StackTrace(2, false).ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLog(text, stack, type);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static partial class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }
    }

    public static class Resources
    {
        /// <summary>Reads &lt;dataPath&gt;/Resources/&lt;path&gt;.* as a TextAsset named after the file.</summary>
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
            {
                if (file.EndsWith(".meta")) continue;
                Object asset = AssetBundle.MakeAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file), systemTypeInstance);
                if (asset != null) return asset;
            }
            return null;
        }

        /// <summary>
        /// Nothing is unloaded here, and the operation comes back already done, whereas the engine
        /// frees the assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
