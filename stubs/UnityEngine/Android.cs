// Stand-in for the engine's bridge to Android's Java side, which can't run here: each call is
// written to the console as class.method(arg1, arg2, ...), in the order the bridge receives them.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
        {
            Call(methodName, args);
            return (T)new AndroidJavaObject(className);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
