// Stand-in for Unity's Android bridge: there is no Android player here, so each Java call that the
// scripts make is logged instead.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string javaName;

        internal AndroidJavaObject(string javaName) { this.javaName = javaName; }

        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(javaName + "." + fieldName); }

        public void Call(string methodName, params object[] args) { Debug.Log("Android call: " + javaName + "." + methodName + "()"); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
