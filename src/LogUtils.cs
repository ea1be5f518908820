/*
 * Prints messages to the Unity console when EternalGameObject.Instance has isDebugLog set, and
 * appends errors to log.txt under Application.persistentDataPath. LogError passes its text to
 * LogToFile, which filters it and then writes through one static StreamWriter shared by all calls.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using System;

public class LogUtils
{ 
    static string logErrorPath;
    static StreamWriter logWrite;
    public static void Log(object message)
    {
        if (EternalGameObject.Instance && EternalGameObject.Instance.isDebugLog)
            UnityEngine.Debug.Log(message);
    }
    public static void LogError(object message, bool containStackTrace = true)
    {
        // A null message throws here, before anything is logged.
        var strMessage = message.ToString();
        if (EternalGameObject.Instance && EternalGameObject.Instance.isDebugLog)
            Log(message);
        if (containStackTrace)
            LogToFile(strMessage, new StackTrace().ToString(), LogType.Error);
        else
            LogToFile(strMessage, null, LogType.Error);
    }
    public static void LogToFile(string condition, string stackTrace, LogType type)
    {
        // Null or empty conditions, and those containing any listed substring, are dropped
        // unwritten.
        if ((string.IsNullOrEmpty(condition)) || ((condition.IndexOf("Request timeout")) >= 0 || condition.IndexOf("Unknown Error") >= 0 || condition.IndexOf("Cannot resolve destination host") >= 0 || condition.IndexOf("Unable to complete SSL connection") >= 0 || condition.IndexOf("No Internet Connection") >= 0 || condition.IndexOf("SSL CA certificate error") >= 0 || condition.IndexOf("HTTP/1.1") >= 0 || condition.IndexOf("_ProjectionParams") >= 0))
        { return; }
    if (!string.IsNullOrEmpty(stackTrace)){ if(stackTrace.IndexOf("_ProjectionParams")>=0){return;}
    }
        // The file is opened once, in append mode, and flushed on every write.
        if (logWrite == null)
        {
            logErrorPath = Path.Combine(Application.persistentDataPath, "log.txt");
            logWrite = new StreamWriter(logErrorPath, true);
            logWrite.AutoFlush = true;
        }
        // One line of local timestamp, LogType and condition, then the stack trace if present.
        logWrite.WriteLine(string.Format("[{0}] {1}: {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), type, condition));
        if (!string.IsNullOrEmpty(stackTrace))
            logWrite.WriteLine(stackTrace);
    }
}
