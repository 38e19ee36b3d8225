using System;
using System.IO;
using System.Linq;
using LightJson;
using UnityEngine;
using Xunit;

/// <summary>The JSON log files written by LogManager.</summary>
public class LogManagerTests
{
    [Fact]
    public void GeneralAndBatteryLogsAreCompleteJsonFilesAfterEachEvent()
    {
        EngineLoop.Reset();
        string dataDir = Path.Combine(Path.GetTempPath(), "logmanager-test-" + Guid.NewGuid().ToString("N"));
        Application.SetDataPaths(dataDir);
        try
        {
            LogManager.ClearAllLogs();
            GeneralPartLog log = LogManager.CreateGeneralLog("TrialLog",
                new JsonObject { { "Stage", "A" } }, new JsonObject { { "Seed", 3 } });
            var trial = new JsonObject { { "Event", "Trial" }, { "RT", double.NaN } };
            log.LogJsonObject(new JsonObject { { "Event", "Start" }, { "Time", 1.5 } });
            log.LogJsonObject(trial);
            trial["Event"] = "Changed after logging";
            LogManager.GetBatteryLog().LogJsonObject("Summary", 42, new JsonObject { { "Correct", 7 } });

            string dir = LogManager.LogDirectory;
            JsonObject general = JsonValue.Parse(File.ReadAllText(Directory.GetFiles(dir, "TrialLog_*.json").Single()));
            Assert.Equal("TrialLog", general["Header"]["Name"].AsString);
            Assert.Equal("A", general["Header"]["StageInfo"]["Stage"].AsString);
            Assert.Equal(3, general["Header"]["ScriptContext"]["Seed"].AsInteger);
            JsonArray events = general["Events"];
            Assert.Equal(2, events.Count);
            Assert.Equal("Start", events[0]["Event"].AsString);
            Assert.Equal(1.5, events[0]["Time"].AsNumber);
            Assert.Equal("Trial", events[1]["Event"].AsString);
            Assert.True(events[1]["RT"].IsNull);

            JsonObject battery = JsonValue.Parse(File.ReadAllText(Directory.GetFiles(dir, "Battery_*.json").Single()));
            JsonValue part = battery["Events"][0];
            Assert.Equal("Summary", part["Name"].AsString);
            Assert.Equal(42, part["StartTime"].AsInteger);
            Assert.Equal(7, part["Data"]["Correct"].AsInteger);

            // After a clear, the old log writes nothing and the next battery event opens a new file.
            LogManager.ClearAllLogs();
            log.LogJsonObject(new JsonObject { { "Event", "Late" } });
            LogManager.GetBatteryLog().LogJsonObject("Next", 0, new JsonObject());
            Assert.Equal(2, ((JsonArray)JsonValue.Parse(File.ReadAllText(Directory.GetFiles(dir, "TrialLog_*.json").Single()))["Events"]).Count);
            Assert.Equal(2, Directory.GetFiles(dir, "Battery_*.json").Length);
        }
        finally
        {
            LogManager.ClearAllLogs();
            Directory.Delete(dataDir, true);
        }
    }
}
