/*
 * Drives a LanneVo stage from a battery scene with three fixed trials: one answered right, one
 * wrong and one left unanswered. It then checks each trial's logged response, correctness and
 * timeout flag, and the battery summary counts. WaitForResponse comes before every answer. It
 * waits for the response button to go disabled and then enabled again before the next click.
 */
using System.Linq;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanneVoTaskTests
{
    const string Buttons = "LanneVoTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/";

    /// <summary>
    /// Both waits allow up to 20 s, and either one timing out fails the test. A click therefore
    /// comes only after buttonA has been off and then back on.
    /// </summary>
    static void WaitForResponse()
    {
        Button button = Host.InputScript.Find(Buttons + "buttonA/button").GetComponent<Button>();
        Assert.True(EngineLoop.RunUntil(() => !button.interactable, 20));
        Assert.True(EngineLoop.RunUntil(() => button.interactable, 20));
    }

    [Fact]
    public void T15_LanneVo_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<LanneVoTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = false;
            s.Trials = "0, 1, 2";
        }));
        EngineLoop.RunFor(1);
        TaskScene.Click("LanneVoTaskModePanel/ControllerViewElements/TrosViewElements/DefaultTapElement");
        WaitForResponse();
        TaskScene.Click(Buttons + "buttonA/button");   // 1: right
        WaitForResponse();
        TaskScene.Click(Buttons + "buttonB/button");   // 2: wrong
        WaitForResponse();                             // no answer
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "NewLanneVo").ToList();
        // The unanswered third trial logs Response 0 and TimedOut true. The summary counts it
        // under NoResponse, not NumIncorrect.
        Assert.Equal(new[] { 1, 2, 0 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }
}
