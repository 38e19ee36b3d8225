/*
 * Runs the cued task switching stage with every tutorial, practice and remedial phase off and
 * trials "0, 1, 2, 3". It answers the labels with buttons and checks the trial records and the
 * battery summary. WaitForLabel polls up to 20 s for a quoted label on screen.
 */
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class DmccCuedTaskSwitchingTaskTests
{
    const string Panel = "DmccCuedTaskSwitchingTaskModePanel/ControllerViewElements/";

    static void WaitForLabel(string label) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"\"{label}\""), 20));

    [Fact]
    public void T7_DmccCuedTaskSwitching_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<DmccCuedTaskSwitchingTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false;
            s.EnableTutorial2 = s.EnablePractice2 = s.EnableRemedial2 = false;
            s.EnableTutorial3 = s.EnablePractice3 = false;
            s.Trials = "0, 1, 2, 3";
        }));
        EngineLoop.RunFor(1);
        // Passes the opening page before the first trial.
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
        WaitForLabel("A4");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // vowel: right
        WaitForLabel("K3");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // odd wanted: wrong
        WaitForLabel("E7");                                                            // no answer
        // Waiting on G2, with no click after E7, lets E7 run out with no answer.
        WaitForLabel("G2");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonB/button");   // consonant: right
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "DmccCuedTaskSwitching").ToList();
        // Response is 1 for buttonA, 2 for buttonB and 0 where nothing was pressed.
        Assert.Equal(new[] { 1, 1, 0, 2 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.DoesNotContain(trials, t => t.ContainsKey("ReactionTimeHW"));   // the old trial logger's record
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        // Four trials: two right, one wrong and one with no response.
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }
}
