using System.Reflection;
using DirectionTask;
using ForagingTask;
using LightJson;
using TaskPattern.Algorithm.AdaptiveScan;
using UnityEngine;
using Xunit;

/// <summary>
/// T37 (direction, and gamified) and T39 (foraging): the assessments run from a battery through
/// RunAssessment and their bootstrappers, which restore the saved algorithm state and build their
/// config, up to their controllers, which are not in this fragment.
/// </summary>
public class DirectionAndForagingTaskTests
{
    static T BootstrapperField<T>(string field)
    {
        object bootstrapper = typeof(TaskModePanel).GetField("bootstrapper", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Object.FindObjectOfType<TaskModePanel>());
        return (T)bootstrapper.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bootstrapper);
    }

    static JsonObject SavedLevel(double level) => new JsonObject { ["Level"] = new JsonObject { ["Level"] = level, ["Trials"] = 2 } };

    static void RunUpToTheController(Stimuli.ITaskConfiguration configuration, string controller)
    {
        Debug.Logged.Clear();
        var scene = VoiceTaskTests.RunAssessment(configuration, SavedLevel(0.7));
        EngineLoop.RunFor(1);
        TaskScene.Click("continueButton");
        EngineLoop.RunFor(1);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: " + controller));
        Assert.Empty(scene.Finished);
    }

    [Fact]
    public void T37_Direction_AssessmentsRestoreTheirAlgorithmUpToTheAbsentController()
    {
        RunUpToTheController(TaskScene.StageInfo<DirectionTaskStageInfo>(s => s.AlgorithmKey = "Level"), "DirectionTaskController");
        var algorithm = (AdaptiveScanAlgorithmGtp)BootstrapperField<DirectionTaskStageInfo>("stageInfo").Algorithm;
        Assert.Equal((0.7, 2), (algorithm.Level, algorithm.Trials));
        Assert.Equal(DirectionTask.Input.DirectionMode.UpDown, BootstrapperField<DirectionTaskConfig>("taskConfig").DirectionMode);

        RunUpToTheController(TaskScene.StageInfo<GamifiedDirectionTaskStageInfo>(s => s.ResetAlgorithmState = true), "DirectionTaskController");
        Assert.Equal(0.5, ((AdaptiveScanAlgorithmGtp)BootstrapperField<DirectionTaskStageInfo>("stageInfo").Algorithm).Level);
    }

    [Fact]
    public void T39_Foraging_AssessmentRestoresItsAlgorithmAndLoadsTheSentencesUpToTheAbsentController()
    {
        RunUpToTheController(TaskScene.StageInfo<ForagingTaskStageInfo>(s => s.AlgorithmKey = "Level"), "ForagingTaskController");
        Assert.Equal(0.7, ((AdaptiveScanAlgorithmGtp)BootstrapperField<ForagingTaskStageInfo>("stageInfo").Algorithm).Level);
        Assert.Equal("default", BootstrapperField<ForagingTaskConfig>("taskConfig").DatasetId);
        Assert.NotNull(ForagingTaskBootstrapper.VoiceTaskJsonDataSet);
        Assert.Equal(2, VoiceTaskJsonDataSet.GetTrialSet("bkb1").Length);
    }

    [Fact]
    public void ForagingVolumeFilterRegulatesEachSegmentToItsShareOfThePeak()
    {
        var filter = new ForagingFilterVolume();
        BGC.Parameters.PropertyGroupExtensions.InitializeProperties(filter);
        ((BGC.Parameters.SimpleDoubleListSteps)filter.ValueList).Values = "1, 2";
        var stream = new BGC.Audio.SampleStream(new[] { 0.1f, -0.1f, 0.1f, -0.1f }, 1, 4);   // -20 dB
        var second = (Stimuli.Transforms.LevelRegulatorTransform)filter.GetFilter(1, stream);
        Assert.Equal(-40, second.StimulusLevel.GetLevel(), 3);                                   // 2 x the peak
        var regulated = second.ApplyTransform(stream);
        Assert.Equal(-40, System.Linq.Enumerable.Single(BGC.Audio.BGCStreamExtensions.GetVolume(regulated)), 3);
        Assert.Equal(-20, ((Stimuli.Transforms.LevelRegulatorTransform)filter.GetFilter(5, stream)).StimulusLevel.GetLevel() / 2, 3);
    }
}
