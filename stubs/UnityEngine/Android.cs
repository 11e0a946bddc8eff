// Stand-in for Unity's AndroidJavaClass and AndroidJavaObject: the device. Every call is recorded (class, method,
// arguments) where a test can read it, and returns what a test set for that method, else the type's default; a Java
// object asked for without an answer is a new device object of that name. An Exception set as an answer is thrown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>The stand-in's own: the record of calls, and the answers a test set by method name.</summary>
        public static readonly List<(string className, string method, object[] args)> calls = new List<(string, string, object[])>();
        public static readonly Dictionary<string, object> answers = new Dictionary<string, object>();
        internal string className;

        private AndroidJavaObject() { }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            calls.Add((className, "<init>", args));
        }

        private T Answer<T>(string method, object[] args)
        {
            calls.Add((className, method, args));
            if (!answers.TryGetValue(method, out object answer))
                return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject { className = method } : default;
            if (answer is Exception e) throw e;
            return answer is T t ? t : (T)Convert.ChangeType(answer, typeof(T));
        }

        public void Call(string methodName, params object[] args) => Answer<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName, new object[0]);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
