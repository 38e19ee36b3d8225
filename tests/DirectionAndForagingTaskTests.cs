/*
 * Runs the direction and foraging assessments through VoiceTaskTests.RunAssessment with a saved
 * algorithm level of 0.7 under the key "Level". It also checks the foraging volume filter on its
 * own. BootstrapperField reads private fields by reflection: first the task mode panel's
 * bootstrapper, then the named field on it. RunUpToTheController clears the debug log, starts an
 * assessment and passes its first screen. It then expects a NotSupportedException naming the
 * controller, with no stage finished. Answer reads the sweep caption to learn the trial's
 * direction and presses the matching or the opposite button.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using DirectionTask;
using ForagingTask;
using LightJson;
using TaskPattern.Algorithm.AdaptiveScan;
using UnityEngine;
using Xunit;

/// <summary>
/// T37 (direction) and T39 (foraging): the assessments run from a battery through RunAssessment and
/// their bootstrappers, which restore the saved algorithm state and build their config; the
/// direction task runs its trials, the foraging task stops at its controller, not in this fragment.
/// </summary>
public class DirectionAndForagingTaskTests
{
    /// <summary>
    /// Both lookups are non-public instance fields. T must match the stored field's type for the
    /// cast to succeed.
    /// </summary>
    static T BootstrapperField<T>(string field)
    {
        object bootstrapper = typeof(TaskModePanel).GetField("bootstrapper", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Object.FindObjectOfType<TaskModePanel>());
        return (T)bootstrapper.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bootstrapper);
    }

    /// <summary>
    /// Saved state shape: an object under "Level" holding the level and a trial count of 2.
    /// </summary>
    static JsonObject SavedLevel(double level) => new JsonObject { ["Level"] = new JsonObject { ["Level"] = level, ["Trials"] = 2 } };

    static void RunUpToTheController(Stimuli.ITaskConfiguration configuration, string controller)
    {
        // Cleared first so the check below sees only this run's log lines.
        Debug.Logged.Clear();
        var scene = VoiceTaskTests.RunAssessment(configuration, SavedLevel(0.7));
        EngineLoop.RunFor(1);
        TaskScene.Click("continueButton");
        EngineLoop.RunFor(1);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: " + controller));
        Assert.Empty(scene.Finished);
    }

    /// <summary>
    /// Answers the next direction trial by its sound (captioned with its name), right or wrong.
    /// </summary>
    static void Answer(bool right)
    {
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("\"sweep "), 20));
        // The caption's direction decides the button; Answer presses it when right is true and the
        // other one otherwise.
        bool up = Host.InputScript.Screen().Contains("\"sweep up\"");
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("upButton [button]"), 5));
        TaskScene.Click(up == right ? "upButton" : "downButton");
    }

    [Fact]
    public void T37_Direction_AssessmentScoresTheDirectionsAndKeepsTheAlgorithmState()
    {
        var scene = VoiceTaskTests.RunAssessment(TaskScene.StageInfo<DirectionTaskStageInfo>(s =>
        {
            s.AlgorithmKey = "Level";
            s.EnableTutorial = true;
            ((AdaptiveScanAlgorithmGtp)s.Algorithm).MaxTrials = 5;
        }), SavedLevel(0.7));
        EngineLoop.RunFor(1);
        TaskScene.Click("continueButton");
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains("cueText \""), 20));   // the tutorial's cue after 5 s
        // The tutorial's cue is answered by its text rather than by a sound caption.
        TaskScene.Click(Host.InputScript.Screen().Contains("cueText \"up\"") ? "upButton" : "downButton");
        foreach (bool right in new[] { true, true, true, true, true, false })
        {
            Answer(right);                                     // tutorial, practice, then the assessment
        }
        Assert.True(scene.RunUntilFinished(30));                // the last trial times out after 5 s
        Assert.False(scene.Finished[0].IsAborting);

        var trials = JsonValue.Parse(File.ReadAllText(scene.LogFiles("DirectionTrial").OrderBy(f => f).Last())).AsJsonObject["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToArray();
        // The last log holds the assessment's three trials: right, wrong and timed out.
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        // The level steps by 0.1. It starts at the saved 0.7, goes up to 0.8 after the right
        // answer, and back to 0.7 after the wrong one.
        Assert.Equal(new[] { 0.7, 0.8, 0.7 }, trials.Select(t => System.Math.Round(t["Level"].AsNumber, 3)));
        Assert.Equal(new[] { "Tutorial", "Practice", "Assessment" }, scene.LogFiles("DirectionTrial").OrderBy(f => f)
            .Select(f => JsonValue.Parse(File.ReadAllText(f))["Events"][1]["Phase"].AsString));
        var saved = JsonValue.Parse(File.ReadAllText(Path.Combine(scene.DataFolder, "Users", TaskScene.User + ".json")))["Level"];
        // After the timed-out trial, the saved level is one more step down, at 0.6.
        Assert.Equal((0.6, 5), (System.Math.Round(saved["Level"].AsNumber, 3), saved["Trials"].AsInteger));

        // The gamified variant answers on the same screen while the (empty) runner game scene is held.
        scene = VoiceTaskTests.RunAssessment(TaskScene.StageInfo<GamifiedDirectionTaskStageInfo>(s =>
        {
            // ResetAlgorithmState means the saved 0.7 is not used; the check at the end expects a
            // level of 0.5.
            s.TaskOnly = s.ResetAlgorithmState = true;
            ((AdaptiveScanAlgorithmGtp)s.Algorithm).MaxTrials = 1;
        }), SavedLevel(0.7));
        EngineLoop.RunFor(1);
        TaskScene.Click("continueButton");
        // The answer is given only once the runner game scene has loaded.
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetSceneByName("GamifiedRunnerTaskScene").isLoaded, 5));
        EngineLoop.RunFor(0.5f);
        TaskScene.Click("upButton");
        Assert.True(scene.RunUntilFinished(5));
        Assert.Equal(0.5, SomTaskTests.Events(scene.DataFolder, "DirectionTrial")[1]["Level"].AsNumber);
    }

    [Fact]
    public void T39_Foraging_AssessmentRestoresItsAlgorithmAndLoadsTheSentencesUpToTheAbsentController()
    {
        RunUpToTheController(TaskScene.StageInfo<ForagingTaskStageInfo>(s => s.AlgorithmKey = "Level"), "ForagingTaskController");
        // The stage info held by the bootstrapper carries the restored level 0.7 from the saved
        // state.
        Assert.Equal(0.7, ((AdaptiveScanAlgorithmGtp)BootstrapperField<ForagingTaskStageInfo>("stageInfo").Algorithm).Level);
        Assert.Equal("default", BootstrapperField<ForagingTaskConfig>("taskConfig").DatasetId);
        Assert.NotNull(ForagingTaskBootstrapper.VoiceTaskJsonDataSet);
        // The "bkb1" trial set of the loaded dataset has two entries.
        Assert.Equal(2, VoiceTaskJsonDataSet.GetTrialSet("bkb1").Length);
    }

    [Fact]
    public void ForagingVolumeFilterRegulatesEachSegmentToItsShareOfThePeak()
    {
        var filter = new ForagingFilterVolume();
        BGC.Parameters.PropertyGroupExtensions.InitializeProperties(filter);
        ((BGC.Parameters.SimpleDoubleListSteps)filter.ValueList).Values = "1, 2";
        var stream = new BGC.Audio.SampleStream(new[] { 0.1f, -0.1f, 0.1f, -0.1f }, 1, 4);   // -20 dB
        // Index 1 selects the second value, 2, so the target is -40 dB: twice the -20 dB peak
        // level.
        var second = (Stimuli.Transforms.LevelRegulatorTransform)filter.GetFilter(1, stream);
        Assert.Equal(-40, second.StimulusLevel.GetLevel(), 3);                                   // 2 x the peak
        var regulated = second.ApplyTransform(stream);
        // Applying the transform brings the stream's single volume reading to that -40 dB target.
        Assert.Equal(-40, System.Linq.Enumerable.Single(BGC.Audio.BGCStreamExtensions.GetVolume(regulated)), 3);
        // Index 5 is past the two-value list, yet the regulator's level halved is -20, the same
        // -40 dB target as index 1.
        Assert.Equal(-20, ((Stimuli.Transforms.LevelRegulatorTransform)filter.GetFilter(5, stream)).StimulusLevel.GetLevel() / 2, 3);
    }
}
