using System;
using System.IO;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>
/// T41: the XRPsys vision stages run from a battery through their bootstrappers as far as the
/// first commit goes (context resources, algorithm, config), up to their controllers, which are
/// not in this fragment. Then the rules the stages rest on: the acuity algorithms, the Gabor mode
/// options and the Trail Making settings override.
/// </summary>
public class XRPsysTaskTests
{
    static T Resource<T, TStage>(string key) =>
        GlobalServiceProvider.GetResourceFromContext<T>(GlobalServiceProvider.GetContextId<TStage>(), key);

    static void RunUpToTheController(BatteryStageInfo stage, string controller, Action<string> prepare = null)
    {
        Debug.Logged.Clear();
        var scene = new TaskScene(stage, prepare);
        EngineLoop.RunFor(2);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: " + controller));
        Assert.Empty(scene.Finished);
    }

    [Fact]
    public void T41_XRPsys_StagesRunTheirBootstrappersFromTheBatteryUpToTheAbsentControllers()
    {
        RunUpToTheController(TaskScene.StageInfo<XRPsysAcuityTaskStageInfo>(s => s.ITIDurationMS = 900), "XRPsysAcuityTaskController");
        Assert.Equal(900, Resource<int, XRPsysAcuityTaskStageInfo>("iTIDuration"));
        Assert.NotNull(Resource<EyeTrackerWrapper, XRPsysAcuityTaskStageInfo>("eyeTrackerProxy"));

        RunUpToTheController(TaskScene.StageInfo<XRPsysCSFTaskStageInfo>(s => s.StimulusDurationMS = 300), "XRPsysCSFTaskController");
        Assert.Equal(300, Resource<int, XRPsysCSFTaskStageInfo>("StimulusDuration"));

        RunUpToTheController(TaskScene.StageInfo<XRPsysGlobalMotionTaskStageInfo>(s => s.FeedbackDuration = 250), "XRPsysGlobalMotionTaskController");
        Assert.Equal(250, Resource<int, XRPsysGlobalMotionTaskStageInfo>("FeedbackDuration"));

        RunUpToTheController(TaskScene.StageInfo<XRPsysFixationStabilityTaskStageInfo>(s => s.ForceStimulusDurationMS = 650), "XRPsysFixationStabilityTaskController");
        Assert.Equal(650, Resource<int, XRPsysFixationStabilityTaskStageInfo>("ForceStimulusDuration"));

        RunUpToTheController(TaskScene.StageInfo<XRPsysBaseStageInfo>(), "XRPsysBaseTaskController");
    }

    [Fact]
    public void TrailMakingOverrideSetsPropertiesByNameOrFieldKeyOrTitleAndSkipsTheRest()
    {
        var stage = TaskScene.StageInfo<XRPsysTrailMakingTaskStageInfo>(s => s.TaskSettingsOverride.URL = "override.json");
        Debug.Logged.Clear();
        new TaskScene(stage, data => File.WriteAllText(Path.Combine(data, "override.json"),
            "{\"ITIDurationMS\": 1200, \"PostFixationMS\": 90, \"Feedback Duration\": 333, \"MirrorVertical\": true," +
            " \"GridSet\": \"Trails B\", \"Nope\": 1}"));
        EngineLoop.RunFor(2);

        Assert.Equal(1200, Resource<int, XRPsysTrailMakingTaskStageInfo>("iTIDuration"));
        Assert.Equal(90, Resource<int, XRPsysTrailMakingTaskStageInfo>("PostFixationBlankDuration"));
        Assert.Equal(333, Resource<int, XRPsysTrailMakingTaskStageInfo>("FeedbackDuration"));
        Assert.True(Resource<bool, XRPsysTrailMakingTaskStageInfo>("MirrorVertical"));
        Assert.Equal("Trails B", Resource<string, XRPsysTrailMakingTaskStageInfo>("GridSet"));
        Assert.Equal(1f, Resource<float, XRPsysTrailMakingTaskStageInfo>("TaskGlobalScale"));
        Assert.Contains(Debug.Logged, l => l.type == LogType.Warning && l.message.Contains("no stage info property matches key 'Nope'"));
        Assert.Equal(new[] { "Trails A", "Trails B" }, XRPsysTrailMakingTaskStageInfo.GetGridSetLabels());
    }

    [Fact]
    public void T41_TrailMaking_TheGridSetsNodesAreTappedInOrderWithErrorsAndTimes()
    {
        string data = SomTaskTests.RunExample("XRPsysTrailMakingTask");   // Trails B by its override file
        var trials = SomTaskTests.Events(data, "XRPsysTrailMakingTrial").Where(e => e["Event"].AsString == "Trial").ToArray();
        Assert.Equal("1A32B3C4D5E", string.Concat(trials.Select(t => t["Tapped"].AsString)));
        Assert.Equal(new[] { 2 }, trials.Select((t, i) => t["IsCorrect"].AsBoolean ? -1 : i).Where(i => i >= 0));
        Assert.Equal("2", trials[2]["Target"].AsString);                 // node 3 where 2 was due
        Assert.Equal(0.75, trials[0]["TapTime"].AsNumber, 2);            // shown at 1.25 s (fixation, cue, blank)
        Assert.Equal(5.75, trials.Last()["TrailTime"].AsNumber, 2);
        var summary = SomTaskTests.Events(data, "Battery").Single(e => e["Name"].AsString == "XRPsysTrailMaking")["Data"];
        Assert.Equal(("Trails B", 10, 1), (summary["GridSet"].AsString, summary["NodesReached"].AsInteger, summary["Errors"].AsInteger));
    }

    [Fact]
    public void T41_Perimetry_LocationsAreTestedDownTheLuminancesToTheirThresholdsAndWrittenOut()
    {
        string data = SomTaskTests.RunExample("XRPsysPerimetryTask");    // seen, seen, not seen; not seen; seen x3
        var trials = SomTaskTests.Events(data, "XRPsysPerimetryTrial").Where(e => e["Event"].AsString == "Trial").ToArray();
        Assert.Equal(new[] { true, true, false, false, true, true, true }, trials.Select(t => t["Seen"].AsBoolean));
        Assert.Equal(new[] { 1, 0.5, 0.25, 1, 1, 0.5, 0.25 }, trials.Select(t => t["Luminance"].AsNumber));
        Assert.Equal(3, trials.Select(t => t["Location"].AsInteger).Distinct().Count());
        Assert.Equal((300, -1), ((int)Math.Round(trials[0]["ReactionTime"].AsNumber), (int)trials[2]["ReactionTime"].AsNumber));
        Assert.All(trials, t => Assert.Equal("Right", t["Eye"].AsString));
        var summary = SomTaskTests.Events(data, "Battery").Single(e => e["Name"].AsString == "XRPsysPerimetry")["Data"];
        Assert.Equal((7, 5, 1), (summary["Presentations"].AsInteger, summary["Seen"].AsInteger, summary["FalsePresses"].AsInteger));
        var rows = File.ReadAllLines(Path.Combine(data, "Perimetry", "thresholds.csv")).Skip(1).Select(l => l.Split(',')).ToArray();
        Assert.Equal(new[] { "Right,-6,6", "Right,6,6", "Right,0,-6" }, rows.Select(r => string.Join(",", r.Take(3))));   // the input file's order
        Assert.Equal(new[] { "0,1", "0.25,3", "0.5,3" }, rows.Select(r => r[3] + "," + r[4]).OrderBy(r => r));            // threshold, presentations
    }

    [Fact]
    public void PerimetryGridHasNumSpotsSquaredAroundTheFixationPointAndTheMidpoints()
    {
        var scene = new TaskScene(TaskScene.StageInfo<XRPsysPerimetryTaskStageInfo>(s =>
        {
            (s.GenerateGridFromParameters, s.NumSpots, s.GridSpacing, s.GenerateMidpoints, s.LuminanceList) = (true, 3, 2, true, "1");
            (s.InterTrialIntervalMinimumMS, s.InterTrialIntervalMaximumMS, s.DurableFixationTimeMS) = (0, 0, 0);
        }));
        scene.RunUntilFinished(30);
        var header = LightJson.JsonValue.Parse(File.ReadAllText(scene.LogFiles("XRPsysPerimetryTrial").Single()))["Header"]["StageInfo"];
        var places = header["Locations"].AsJsonArray.Select(l => (l[0].AsNumber, l[1].AsNumber)).ToList();
        Assert.Equal(13, places.Count);
        Assert.Equal((-2.0, 2.0), places[0]);
        Assert.Equal((0.0, 0.0), places[4]);
        Assert.Equal((2.0, -2.0), places[8]);
        Assert.Equal(new[] { (-1.0, 1.0), (1.0, 1.0), (-1.0, -1.0), (1.0, -1.0) }, places.Skip(9));
    }

    static T Algorithm<T>() where T : IAdaptiveDifficultyAlgorithm, new()
    {
        var algorithm = new T();
        algorithm.InitializeProperties();
        algorithm.Initialize();
        return algorithm;
    }

    [Fact]
    public void AcuityAlgorithmsStepAndStopByTheirStageDefaults()
    {
        var staircase = Algorithm<AcuitySimpleStaircaseAlgorithm>();
        Assert.Equal(1, staircase.Difficulty);
        staircase.SubmitTrialResult(true);
        Assert.Equal(1, staircase.Difficulty);
        Assert.True(staircase.SubmitTrialResult(true));
        Assert.Equal(2, staircase.Difficulty);                    // two hits up one
        staircase.SubmitTrialResult(false);
        Assert.Equal(1, staircase.Difficulty);                    // one error down one

        var fixedTrials = Algorithm<AcuityFixedTrialsAlgorithm>();
        var levels = Enumerable.Range(0, 6).Select(_ => { fixedTrials.SubmitTrialResult(false); return fixedTrials.Difficulty; }).ToList();
        Assert.Equal(new[] { 2, 3, 4, 5, 6, 7 }, levels);
        Assert.False(fixedTrials.SubmitTrialResult(true));         // the list "1, ..., 7" is used up

        var lives = Algorithm<AcuityLivesDifficultyAlgorithm>();
        Assert.True(lives.SubmitTrialResult(false));
        Assert.True(lives.SubmitTrialResult(false));              // two errors in a row: one life lost
        Assert.True(lives.SubmitTrialResult(false));
        Assert.False(lives.SubmitTrialResult(false));             // the second life: the run stops
    }
}
