// Stand-in for Unity's Debug: log lines go to the console (standard error, so that they do not mix
// with what the host prints on standard output).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object consoleLock = new object();

        static void Write(string prefix, object message)
        {
            lock (consoleLock) Console.Error.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }
}
