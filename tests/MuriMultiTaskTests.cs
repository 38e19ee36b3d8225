using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class MuriMultiTaskTests
{
    const string Panel = "MuriMultiTaskModePanel/ControllerViewElements/";

    /// <summary>The old provider and builders run the stage's practice round (its "Practice
    /// Trials") between the old tutorial's pages (AX-CPT's keys in the old builder) and the
    /// assessment; the twin's provider took the practice flag for tutorial pages.</summary>
    [Fact]
    public void T13_MuriMulti_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<MuriMultiTaskStageInfo>(s =>
        {
            s.EnableTutorial2 = s.EnablePractice2 = false;
            s.PracticeTrials = "1";
            s.Trials = "0, 2, 3";
        }));
        for (int page = 0; page < 7; page++)                                           // tutorial, "practice"
        {
            EngineLoop.RunFor(1);
            TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
        }
        EngineLoop.RunFor(3);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // practice: "Same", right
        EngineLoop.RunFor(3);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");                 // "task"
        EngineLoop.RunFor(3);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // "Same": right
        EngineLoop.RunFor(3.5f);
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // "Same": wrong
        Assert.True(scene.RunUntilFinished(20) && !scene.Finished[0].IsAborting);      // then no answer

        var trials = NewMuriMultiTaskTests.Events(scene, "NewMuriMulti").Where(e => e["Event"].AsString == "Trial").ToList();
        Assert.Equal(new[] { "Practice", "Assessment", "Assessment", "Assessment" }, trials.Select(t => t["Phase"].AsString));
        Assert.Equal(new[] { 0, 0, 0, -1 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Last()["Data"];
        Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));
    }
}
