using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class VelveTorTaskTests
{
    const string Buttons = "VelveTorTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/";

    [Fact]
    public void T17_VelveTor_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<VelveTorTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = false;
            s.Trials = "2, 3, 4, 5";
            s.ITIDuration = 0.5;
        }));
        EngineLoop.RunFor(1);
        TaskScene.Click("VelveTorTaskModePanel/ControllerViewElements/TrosViewElements/DefaultTapElement");
        EngineLoop.RunFor(1);
        TaskScene.Click(Buttons + "buttonA/button");   // right
        EngineLoop.RunFor(1);
        TaskScene.Click(Buttons + "buttonA/button");   // wrong
        EngineLoop.RunFor(4);                          // no answer
        TaskScene.Click(Buttons + "buttonB/button");   // right
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);

        var trials = JsonValue.Parse(File.ReadAllText(scene.LogFiles("NewVelveTor").Single()))["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { 1, 1, 0, 2 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = JsonValue.Parse(File.ReadAllText(scene.LogFiles("Battery").Single()))["Events"].AsJsonArray.Single()["Data"];
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }
}
