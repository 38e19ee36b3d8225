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

        RunUpToTheController(TaskScene.StageInfo<XRPsysPerimetryTaskStageInfo>(), "XRPsysPerimetryTaskController");
        Assert.NotNull(Resource<EyeFixationTracker, XRPsysPerimetryTaskStageInfo>("eyeFixationTracker"));

        RunUpToTheController(TaskScene.StageInfo<XRPsysFixationStabilityTaskStageInfo>(s => s.ForceStimulusDurationMS = 650), "XRPsysFixationStabilityTaskController");
        Assert.Equal(650, Resource<int, XRPsysFixationStabilityTaskStageInfo>("ForceStimulusDuration"));

        RunUpToTheController(TaskScene.StageInfo<XRPsysBaseStageInfo>(), "XRPsysBaseTaskController");
    }

    [Fact]
    public void TrailMakingOverrideSetsPropertiesByNameOrFieldKeyOrTitleAndSkipsTheRest()
    {
        var stage = TaskScene.StageInfo<XRPsysTrailMakingTaskStageInfo>(s => s.TaskSettingsOverride.URL = "override.json");
        RunUpToTheController(stage, "XRPsysTrailMakingTaskController", data => File.WriteAllText(Path.Combine(data, "override.json"),
            "{\"ITIDurationMS\": 1200, \"PostFixationMS\": 90, \"Feedback Duration\": 333, \"MirrorVertical\": true," +
            " \"GridSet\": \"Trails B\", \"Nope\": 1}"));

        Assert.Equal(1200, Resource<int, XRPsysTrailMakingTaskStageInfo>("iTIDuration"));
        Assert.Equal(90, Resource<int, XRPsysTrailMakingTaskStageInfo>("PostFixationBlankDuration"));
        Assert.Equal(333, Resource<int, XRPsysTrailMakingTaskStageInfo>("FeedbackDuration"));
        Assert.True(Resource<bool, XRPsysTrailMakingTaskStageInfo>("MirrorVertical"));
        Assert.Equal("Trails B", Resource<string, XRPsysTrailMakingTaskStageInfo>("GridSet"));
        Assert.Equal(1f, Resource<float, XRPsysTrailMakingTaskStageInfo>("TaskGlobalScale"));
        Assert.Contains(Debug.Logged, l => l.type == LogType.Warning && l.message.Contains("no stage info property matches key 'Nope'"));
        Assert.Equal(new[] { "Trails A", "Trails B" }, XRPsysTrailMakingTaskStageInfo.GetGridSetLabels());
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
