using System;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>
/// T40 (MNRead old, new and VR), each run from its example folder; T44 (skinning): the stage runs
/// from a battery through its panel and bootstrapper as far as the first commit goes, up to its
/// controller, which is not in this fragment.
/// </summary>
public class MNReadAndSkinningTaskTests
{
    static void RunUpToTheController(BatteryStageInfo stage, string controller)
    {
        Debug.Logged.Clear();
        var scene = new TaskScene(stage);
        EngineLoop.RunFor(2);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: " + controller));
        Assert.Empty(scene.Finished);
    }

    static JsonObject[] Trials(string data) => SomTaskTests.AllTrials(data, "MNReadTrial");

    [Fact]
    public void T40_MNRead_OldNewAndVRStagesTimeAndScoreTheSentencesAndSumUpTheReading()
    {
        string data = SomTaskTests.RunExample("NewMNReadTask");    // staircase: right, right (up), wrong (down), unread
        JsonObject[] trials = Trials(data);
        Assert.Equal(new[] { 1.3, 1.3, 1.2, 1.3 }, trials.Select(t => Math.Round(t["LogMAR"].AsNumber, 2)));
        Assert.Equal(new[] { 0, 0, 2, 10 }, trials.Select(t => t["Errors"].AsInteger));
        Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        Assert.Equal(3.5, trials[2]["ReadingTime"].AsNumber, 1);
        JsonObject summary = SomTaskTests.Summary(data, "MNRead");
        Assert.Equal(1.2 + 0.02, summary["ReadingAcuity"].AsNumber, 6);          // 1.3 counts its reading with no error
        Assert.Equal(1.3, summary["CriticalPrintSize"].AsNumber, 6);
        Assert.InRange(summary["MaxReadingSpeed"].AsNumber, 215, 230);   // 203 and 240 wpm; 137 is off the plateau

        data = SomTaskTests.RunExample("MNReadTask");               // the old stage: tutorial, then the chart
        trials = Trials(data);
        Assert.Equal(new[] { "Tutorial", "Assessment", "Assessment", "Assessment" }, trials.Select(t => t["Phase"].AsString));
        Assert.Equal(new[] { 1.3, 1.3, 1.2, 1.1 }, trials.Select(t => Math.Round(t["LogMAR"].AsNumber, 2)));
        Assert.Equal(new[] { 0, 0, 3, 10 }, trials.Select(t => t["Errors"].AsInteger));
        Assert.Equal(1.1 + 0.03 + 0.1, SomTaskTests.Summary(data, "MNRead")["ReadingAcuity"].AsNumber, 6);

        data = SomTaskTests.RunExample("XRPsysMNReadTask");         // VR: no algorithm, the chart's sizes
        trials = Trials(data);
        Assert.Equal(new[] { 1.3, 1.2, 1.1 }, trials.Select(t => Math.Round(t["LogMAR"].AsNumber, 2)));
        Assert.All(trials, t => Assert.True(t["VREnabled"].AsBoolean));
    }

    [Fact]
    public void T44_Skinning_StageRunsItsBootstrapperUpToTheAbsentController()
    {
        RunUpToTheController(TaskScene.StageInfo<SkinningTaskStageInfo>(s => s.FeedbackDuration = 2), "SkinningTaskController");
    }
}
