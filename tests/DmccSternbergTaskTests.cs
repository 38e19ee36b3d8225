using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class DmccSternbergTaskTests
{
    const string Panel = "DmccSternbergTaskModePanel/ControllerViewElements/";

    static void WaitForProbe(string probe) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{probe}\""), 20));

    [Fact]
    public void T3_DmccSternberg_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<DmccSternbergTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = s.EnableRemedial = false;
            s.ResponseTimeoutTime = 3;
        }));
        EngineLoop.RunFor(1);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
        WaitForProbe("dog");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonB/button");   // YES, right
        WaitForProbe("car");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonB/button");   // YES, wrong
        WaitForProbe("lamp");                                                          // no answer
        WaitForProbe("vase");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // NO, right
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);
        Assert.IsType<DmccSternbergTaskStageInfo>(scene.Begun[0]);

        var trials = JsonValue.Parse(File.ReadAllText(scene.LogFiles("NewDmccSternberg").Single()))["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { 1, 1, -1, 0 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = JsonValue.Parse(File.ReadAllText(scene.LogFiles("Battery").Single()))["Events"].AsJsonArray.Single()["Data"];
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }
}
