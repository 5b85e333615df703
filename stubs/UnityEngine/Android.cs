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
