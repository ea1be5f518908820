// Stand-in for the Unity engine (UnityEngine): the console log (one line to standard output per message).
using System;
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// Each message is written as one line to standard output and then passed to
    /// Application.logMessageReceived.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(ToText(message), LogType.Log, "");
        }

        public static void LogError(object message)
        {
            Write(ToText(message), LogType.Error, "Error: ");
        }

        /// <summary>
        /// The condition is "Type: message" and the stack trace is the exception's own, as in Unity.
        /// </summary>
        public static void LogException(Exception exception)
        {
            var condition = exception.GetType().Name + ": " + exception.Message;
            Console.Out.WriteLine("Exception: " + condition);
            Application.CallLogCallback(condition, exception.StackTrace ?? "", LogType.Exception);
        }

        private static string ToText(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        private static void Write(string condition, LogType type, string prefix)
        {
            Console.Out.WriteLine(prefix + condition);
            Application.CallLogCallback(condition, new StackTrace(2, false).ToString(), type);
        }
    }
}
