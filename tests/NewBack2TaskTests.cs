/*
 * Plays a 2-back stage with tutorial and practice off. It waits for each probe image by its
 * texture name, taps response items, and then checks the trial log, its timing and the battery
 * summary. Two further tests build data without a scene. One parses a fixed trial index string
 * against a three-item loader. The other configures a data source from a temporary JSON file and
 * looks datasets up by key.
 */
using System.IO;
using System.Linq;
using LightJson;
using NewBack2;
using NewMuri;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NewBack2TaskTests
{
    const string Panel = "NewBack2TaskModePanel/ControllerViewElements/";

    static void WaitForProbe(string probe)
    {
        // The image is found once. The wait checks both that it is active in the hierarchy and
        // that its sprite's texture has the probe's name, with ?. covering a missing sprite.
        Image image = Object.FindObjectOfType<Back2StimulusViewElements>().image;
        Assert.True(EngineLoop.RunUntil(() => image.gameObject.activeInHierarchy && image.sprite?.texture.name == probe, 20));
    }

    static void Tap(string item)
    {
        // Half a second of engine time runs before every tap. This puts the third trial's reaction
        // time in the 400 to 600 ms range asserted below.
        EngineLoop.RunFor(0.5f);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/" + item + "/button");
    }

    /// <summary>
    /// Expects exactly one log file for the prefix; Single throws if there are none or several.
    /// </summary>
    static JsonObject[] Events(TaskScene scene, string prefix) =>
        JsonValue.Parse(File.ReadAllText(scene.LogFiles(prefix).Single())).AsJsonObject["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).ToArray();

    [Fact]
    public void T10_NewBack2_LogsEveryTrialAndTheSummaryWithTheNoAnswerNeededTrials()
    {
        var scene = new TaskScene(TaskScene.StageInfo<NewBack2TaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = false;
            s.ResponseTimeoutTime = 4;
            s.NoResponseRequiredTimeoutTime = 2;
        }));
        EngineLoop.RunFor(1);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");   // the "task" page

        WaitForProbe("face1");                                            // NA trial, no answer
        WaitForProbe("scene1");
        Assert.Contains("itemA/buttonLabel \"NA\"", Host.InputScript.Screen());
        Tap("itemA");                                                     // NA trial, answered
        WaitForProbe("face1");
        Tap("itemB");                                                     // match, right
        WaitForProbe("scene2");
        Tap("itemB");                                                     // match, wrong
        WaitForProbe("face2");                                            // no answer
        Assert.True(scene.RunUntilFinished(20));
        Assert.False(scene.Finished[0].IsAborting);

        var events = Events(scene, "Back2Trial");
        var trials = events.Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { "face1", "scene1", "face1", "scene2", "face2" }, trials.Select(t => t["Probe"].AsString));
        // CorrectResponse -1 marks a trial that needs no answer. The first such trial, left
        // unanswered, still scores correct. The second, answered with itemA (logged as 0), also
        // scores correct.
        Assert.Equal(new[] { -1, -1, 1, 0, 0 }, trials.Select(t => t["CorrectResponse"].AsInteger));
        Assert.Equal(new[] { -1, 0, 1, 1, -1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { true, false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(new[] { -1.0, -1.0 }, new[] { trials[0]["ResponseTime"].AsNumber, trials[4]["ReactionTimeHW"].AsNumber });
        Assert.InRange(trials[2]["ReactionTime"].AsNumber, 400, 600);
        // A no-answer-needed trial waits 2 s (then the 1 s ITI); the others wait 4 s.
        Assert.InRange(trials[1]["PresentationTime"].AsNumber - trials[0]["PresentationTime"].AsNumber, 2900, 3100);
        Assert.InRange(events.Last()["Time"].AsNumber - trials[4]["PresentationTime"].AsNumber, 3900, 4100);

        var summary = Events(scene, "Battery").Single()["Data"].AsJsonObject;
        Assert.Equal(5, summary["TotalTrials"].AsInteger);
        Assert.Equal(2, summary["NumCorrect"].AsInteger);
        Assert.Equal(1, summary["NumIncorrect"].AsInteger);
        Assert.Equal(2, summary["NoResponse"].AsInteger);
    }

    /// <summary>
    /// The probes are named p0 to p(count-1), so each trial's probe shows which index it was drawn
    /// from.
    /// </summary>
    static Back2DatasetConfigLoader Loader(int count) => new Back2DatasetConfigLoader
    {
        Items = Enumerable.Range(0, count).Select(i => new Back2DatasetItem { probe = "p" + i }).ToList()
    };

    [Fact]
    public void FixedTrialIndicesKeepOrderAndDuplicatesAndDropBadEntries()
    {
        // Entries are trimmed. The entries x and -1, the 3 (out of range for three items) and the
        // empty entry are dropped, while the repeated 2 stays, giving indices 2, 0, 2, 1.
        var dataset = new Back2Dataset().CreateTrials(" 2, 0 ,2, x, 3, -1,,1", Loader(3));
        Assert.Equal(new[] { "p2", "p0", "p2", "p1" }, dataset.Trials.Select(t => t.probe));
        // An empty index string gives all three items, while a call without a loader gives no
        // trials.
        Assert.Equal(3, new Back2Dataset().CreateTrials("", Loader(3)).Trials.Count);
        Assert.Empty(new Back2Dataset().CreateTrials("0").Trials);
    }

    [Fact]
    public void UnknownDatasetKeyLogsAnErrorAndGivesNull()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "[{\"probe\": \"face1\", \"correctResponse\": -1}]");
        var dataSource = new Back2DataSource();
        dataSource.Configure(new Back2DataSourceConfig
        {
            datasetSourceAssetSet = ScriptableObject.CreateInstance<DatasetSourceAssetSet>(),
            timingConfig = new Back2TimingConfig { noResponseRequiredTimeOutTime = 3 },
            trialJsonFile = file
        });

        Assert.Null(dataSource.DatasetWithKey("nope"));
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message.Contains("invalid key: nope"));
        // The remedial dataset's single trial takes its no-answer timeout of 3 from the timing
        // config, since the JSON file has no such field.
        Assert.Equal(3, dataSource.DatasetWithKey("remedial").Trials.Single().noResponseRequiredTimeoutTime);
        Assert.Empty(dataSource.DatasetWithKey("tutorial").Trials);
    }
}
