using System;
using System.IO;
using BGC.IO;
using LightJson;

namespace BGC.Reports;

/// <summary>
/// The report of one battery run: who ran which battery when. It is written to
/// &lt;data&gt;/Reports/&lt;user&gt;/&lt;battery&gt;_&lt;start time&gt;.json the first time it is saved.
/// </summary>
public class ReportElement
{
    private readonly string userName;
    private readonly string batteryName;
    private readonly DateTime startTime;
    private bool saved;

    public ReportElement(string userName, string batteryName, DateTime startTime)
    {
        this.userName = userName;
        this.batteryName = batteryName;
        this.startTime = startTime;
    }

    /// <summary>
    /// Writes the report unless it has been written already.
    /// </summary>
    public void SaveIfNecessary()
    {
        if (saved)
        {
            return;
        }
        string directory = DataManagement.PathForDataSubDirectory("Reports", userName ?? "default");
        JsonObject report = new JsonObject
        {
            ["User"] = userName,
            ["Battery"] = batteryName,
            ["StartTime"] = startTime.ToString("o")
        };
        File.WriteAllText(Path.Combine(directory, $"{batteryName}_{startTime:yyyyMMdd_HHmmss}.json"), report.ToString(true));
        saved = true;
    }
}
