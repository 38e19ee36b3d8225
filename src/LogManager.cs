using System;
using System.Collections.Generic;
using System.IO;
using BGC.IO;
using BGC.Utility;
using LightJson;
using UnityEngine;

/// <summary>
/// The app's logs, written as plain JSON files under the data folder, one file per log:
/// <c>&lt;Application.persistentDataPath&gt;/Logs/&lt;user&gt;/</c>, the logged-in user's name, or "default"
/// while no one is logged in.
/// <list type="bullet">
/// <item>A general log (<see cref="CreateGeneralLog"/>) is <c>&lt;logName&gt;_&lt;UTC yyyyMMdd_HHmmss_fff&gt;.json</c>.</item>
/// <item>The battery log of a battery run is <c>Battery_&lt;timestamp&gt;.json</c>.</item>
/// <item>Exceptions (<see cref="LogException"/>) go to <c>Errors_&lt;timestamp&gt;.json</c>.</item>
/// </list>
/// Each file is <c>{"Header": {...}, "Events": [ {...}, ... ]}</c> with one event to a line, and is
/// valid JSON after every event. A general log's header holds "Name", "Time" (creation, Epoch
/// milliseconds), "User", "StageInfo", "ScriptContext" and, if given, "Additional". A battery event is
/// <c>{"Name", "StartTime", "Data"}</c>. Clearing closes logs: a closed log writes nothing more, and
/// the next <see cref="GetBatteryLog"/> after <see cref="ClearBatteryLogs"/> starts a new battery file.
/// </summary>
public static class LogManager
{
    private const string DefaultUser = "default";

    private static string User => BGC.Users.PlayerData.UserName ?? DefaultUser;

    private static readonly object sync = new object();
    private static readonly List<JsonLogFile> taskLogs = new List<JsonLogFile>();
    private static BatteryLog batteryLog;
    private static JsonLogFile errorLog;

    /// <summary>The folder the logs are written to, created if it does not exist.</summary>
    public static string LogDirectory => DataManagement.PathForDataSubDirectory("Logs", User);

    /// <summary>
    /// Opens a new general log file. The stage info, script context and additional header object are
    /// copied into the header as they are now. With pretty, events are written indented.
    /// </summary>
    public static GeneralPartLog CreateGeneralLog(
        string logName,
        JsonObject serializedStageInfo,
        JsonObject serializedScriptContext,
        JsonObject additionalHeader = null,
        bool pretty = false)
    {
        var header = new JsonObject
        {
            { "Name", logName },
            { "Time", Epoch.Time },
            { "User", User },
            { "StageInfo", serializedStageInfo },
            { "ScriptContext", serializedScriptContext }
        };
        if (additionalHeader != null)
        {
            header.Add("Additional", additionalHeader);
        }

        var file = new JsonLogFile(LogDirectory, logName, header);
        lock (sync)
        {
            taskLogs.Add(file);
        }
        return new GeneralPartLog(file, pretty);
    }

    /// <summary>
    /// The log of the current battery run, opened on first use after <see cref="ClearBatteryLogs"/>
    /// (or when the data folder has changed).
    /// </summary>
    public static BatteryLog GetBatteryLog()
    {
        lock (sync)
        {
            if (batteryLog == null || batteryLog.LogFile.IsClosed || !InLogDirectory(batteryLog.LogFile))
            {
                batteryLog?.LogFile.Close();
                batteryLog = new BatteryLog(new JsonLogFile(LogDirectory, "Battery", new JsonObject
                {
                    { "Name", "Battery" },
                    { "Time", Epoch.Time },
                    { "User", User }
                }));
            }
            return batteryLog;
        }
    }

    /// <summary>Closes the battery log; the next battery event starts a new file.</summary>
    public static void ClearBatteryLogs()
    {
        lock (sync)
        {
            batteryLog?.LogFile.Close();
            batteryLog = null;
        }
    }

    /// <summary>Closes every open general log.</summary>
    public static void ClearTaskLogs()
    {
        lock (sync)
        {
            foreach (JsonLogFile file in taskLogs)
            {
                file.Close();
            }
            taskLogs.Clear();
        }
    }

    /// <summary>Closes the battery log and every open general log.</summary>
    public static void ClearAllLogs()
    {
        ClearBatteryLogs();
        ClearTaskLogs();
    }

    /// <summary>
    /// Writes the context message and the exception to the Unity console, and the event
    /// <c>{"Time", "Context", "Type", "Message", "StackTrace"}</c> to the error log.
    /// </summary>
    public static void LogException(Exception exception, string context)
    {
        Debug.LogError(context);
        Debug.LogException(exception);

        lock (sync)
        {
            if (errorLog == null || !InLogDirectory(errorLog))
            {
                errorLog = new JsonLogFile(LogDirectory, "Errors", new JsonObject
                {
                    { "Name", "Errors" },
                    { "Time", Epoch.Time },
                    { "User", User }
                });
            }

            errorLog.Append(new JsonObject
            {
                { "Time", Epoch.Time },
                { "Context", context },
                { "Type", exception.GetType().FullName },
                { "Message", exception.Message },
                { "StackTrace", exception.StackTrace }
            }, false);
        }
    }

    private static bool InLogDirectory(JsonLogFile file) =>
        string.Equals(Path.GetFullPath(Path.GetDirectoryName(file.FilePath)), Path.GetFullPath(LogDirectory), StringComparison.Ordinal);
}
