// Replacement for UnityEngine.Debug: writes to the console (errors to stderr) unless Debug.unityLogger.logEnabled is false.
using System;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled { get; set; } = true;

        internal void Write(string kind, object message)
        {
            if (!logEnabled) return;
            // A null message prints an empty line here, where Unity logs "Null".
            if (kind == null) Console.WriteLine(message);
            else Console.Error.WriteLine(kind + ": " + message);
        }
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();
        public static void Log(object message) => unityLogger.Write(null, message);
        public static void LogError(object message) => unityLogger.Write("Error", message);
        public static void LogException(Exception exception) => unityLogger.Write("Exception", exception);
    }
}
