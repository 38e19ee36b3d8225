// Stand-in for UnityEngine.Debug and UnityEngine.LogType (Unity engine): logs to the console (errors to stderr)
// and keeps every message in Debug.Logged so tests can check them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Kind of a log message.</summary>
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    /// <summary>Logging. Messages go to the console and to <see cref="Logged"/>.</summary>
    public static class Debug
    {
        /// <summary>Every message logged since the last EngineLoop.Reset.</summary>
        public static readonly List<(LogType type, string message)> Logged = new List<(LogType, string)>();

        /// <summary>Whether messages are also written to the console.</summary>
        public static bool Echo { get; set; } = true;

        /// <summary>
        /// Fixed at true in this stub, while Unity reports whether the player is a development
        /// build (true in the Editor).
        /// </summary>
        public static bool isDebugBuild => true;

        internal static void Reset()
        {
            lock (Logged) Logged.Clear();
        }

        static void Write(LogType type, string message, string stackTrace = "")
        {
            lock (Logged) Logged.Add((type, message));
            if (Echo)
            {
                string line = (type == LogType.Log ? "" : type + ": ") + message;
                if (type == LogType.Log || type == LogType.Warning) Console.Out.WriteLine(line);
                else Console.Error.WriteLine(line);
            }
            Application.RaiseLog(message, stackTrace, type);
        }

        public static void Log(object message) => Write(LogType.Log, Str(message));
        /// <summary>
        /// Every context argument is dropped in this stub, while Unity uses it to link the console
        /// entry to that object.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, Str(message));
        public static void LogWarning(object message) => Write(LogType.Warning, Str(message));
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, Str(message));
        public static void LogError(object message) => Write(LogType.Error, Str(message));
        public static void LogError(object message, Object context) => Write(LogType.Error, Str(message));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.ToString(), exception.StackTrace ?? "");
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogFormat(Object context, string format, params object[] args) => LogFormat(format, args);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogWarningFormat(Object context, string format, params object[] args) => LogWarningFormat(format, args);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogErrorFormat(Object context, string format, params object[] args) => LogErrorFormat(format, args);

        public static void Assert(bool condition)
        {
            if (!condition) Write(LogType.Assert, "Assertion failed");
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition) Write(LogType.Assert, Str(message));
        }

        public static void Assert(bool condition, string message, Object context) => Assert(condition, message);
        /// <summary>
        /// The DrawLine and DrawRay overloads do nothing in this stub, while Unity draws the line
        /// in the Scene view for the given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }

        static string Str(object message) => message == null ? "Null" : message.ToString();
    }
}
