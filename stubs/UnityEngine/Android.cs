// Stand-in for the engine's Android bridge and Handheld: off Android the Java classes throw, as the engine
// does; the movie player only logs what it was asked to play.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new Exception("AndroidJavaObject is only available on Android: " + className);
        }

        public T Call<T>(string methodName, params object[] args) { throw new Exception("not on Android"); }
        public T GetStatic<T>(string fieldName) { throw new Exception("not on Android"); }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine
{
    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie " + path + " " + controlMode);
            return true;
        }
    }
}
