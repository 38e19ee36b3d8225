using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class DmccAxCptTaskTests
{
    const string Panel = "DmccAxCptTaskModePanel/ControllerViewElements/";

    static void Answer(string letter, string button)
    {
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{letter}\""), 20));
        if (button != null)
        {
            TaskScene.Click(Panel + "TaskElements/ResponseViewElements/" + button + "/button");
        }
    }

    [Fact]
    public void T1_DmccAxCpt_OldStageRunsItsOwnBuildersFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<DmccAxCptTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = s.EnableTutorial2 = s.EnablePractice2 = false;
            s.DelayDuration = 1;
            s.ITIDuration = 0.5;
            s.Response1Timeout = s.Response2Timeout = 2;
        }));
        EngineLoop.RunFor(0.5f);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");   // the old assessment's "task" page
        Answer("A", "buttonA"); Answer("X", "buttonB");   // AX: right/right
        Answer("A", "buttonB"); Answer("Y", "buttonB");   // AY: wrong/wrong
        Answer("B", "buttonA"); Answer("X", null);        // BX: right/none
        Assert.True(scene.RunUntilFinished(30) && !scene.Finished[0].IsAborting);

        var trials = JsonValue.Parse(File.ReadAllText(scene.LogFiles("NewDmccAxCpt").Single()))["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").Take(3).ToList();
        Assert.Equal(new[] { 1, 2, 1 }, trials.Select(t => t["CueResponse"].AsInteger));
        Assert.Equal(new[] { 2, 2, 0 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
        var summary = JsonValue.Parse(File.ReadAllText(scene.LogFiles("Battery").Single()))["Events"].AsJsonArray.Single()["Data"];
        Assert.Equal(5, summary["TotalTrials"].AsInteger);
    }
}
