/*
 * Runs the Sternberg stage with tutorial, practice and remedial off and keyboard input on, answers
 * four probes by key, by button and by silence, and then checks the per-trial log and the single
 * battery summary. Each step waits on the stimulus label shown in the input script's screen text.
 */
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class DmccSternbergTaskTests
{
    const string Panel = "DmccSternbergTaskModePanel/ControllerViewElements/";

    /// <summary>
    /// Fails the test if no stimulus label with this probe text appears within the RunUntil limit
    /// of 20.
    /// </summary>
    static void WaitForProbe(string probe) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{probe}\""), 20));

    /// <summary>The old task, response view and loggers: key i answers as button i (N: NO, Y: YES);
    /// the trials go to the "DmccSternberg" log.</summary>
    [Fact]
    public void T3_DmccSternberg_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<DmccSternbergTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false;
            s.ResponseTimeoutTime = 3;
            s.UsingKeyboardInputs = true;
            // Keys map to buttons by their place in this list, so Y, the second entry, answers as
            // button 1, YES.
            s.KeyboardInputs = "N, Y";
        }));
        EngineLoop.RunFor(1);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
        WaitForProbe("dog");
        Input.TapKey(KeyCode.Y);                                                     // the second key: YES, right
        WaitForProbe("car");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/itemB/button");   // YES, wrong
        // Lamp gets no answer, so that trial ends after ResponseTimeoutTime (3) and the wait moves
        // on to the next probe.
        WaitForProbe("lamp");                                                        // no answer
        WaitForProbe("vase");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/itemA/button");   // NO, right
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "DmccSternberg").ToList();
        // The key press and the button clicks give the same codes, 1 for YES and 0 for NO; -1
        // marks the unanswered trial.
        Assert.Equal(new[] { 1, 1, -1, 0 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single();
        Assert.Equal("DmccSternberg", summary["Name"].AsString);
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary["Data"][k].AsInteger));
    }
}
