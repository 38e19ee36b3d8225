using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class MuriMultiTaskTests
{
    const string Panel = "MuriMultiTaskModePanel/ControllerViewElements/";

    [Fact]
    public void T13_MuriMulti_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<MuriMultiTaskStageInfo>(s =>
        {
            s.EnableTutorial2 = s.EnablePractice = s.EnablePractice2 = false;
            s.Trials = "0, 2, 3";
        }));
        for (int page = 0; page < 3; page++)                                           // tutorial, "task"
        {
            EngineLoop.RunFor(1);
            TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
        }
        EngineLoop.RunFor(3);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // "Same": right
        EngineLoop.RunFor(3.5f);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // "Same": wrong
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);      // then no answer

        var trials = JsonValue.Parse(File.ReadAllText(scene.LogFiles("NewMuriMulti").Single()))["Events"].AsJsonArray
            .Select(e => e.AsJsonObject).Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { 0, 0, -1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = JsonValue.Parse(File.ReadAllText(scene.LogFiles("Battery").Single()))["Events"].AsJsonArray.Single()["Data"];
        Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }
}
