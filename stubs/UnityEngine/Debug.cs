// Stand-in for the Unity engine's log: each call writes one console line that starts with its level.
namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public static class Debug
    {
        public static void Log(object message, Object context)
        {
            System.Console.WriteLine("Log " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            System.Console.WriteLine("Warning " + message);
        }

        public static void LogError(object message, Object context)
        {
            System.Console.WriteLine("Error " + message);
        }
    }
}
