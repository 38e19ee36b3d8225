using System.IO;
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class DmccStroopTaskTests
{
    const string Panel = "DmccStroopTaskModePanel/ControllerViewElements/";

    static void WaitForWord(string word) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{word}\""), 20));

    /// <summary>The old folder's task-only builder keeps its assessment's "task" page (the twin's
    /// has none); the task and loggers are the twin's (the old folder has none).</summary>
    [Fact]
    public void T5_DmccStroop_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<DmccStroopTaskStageInfo>(s => s.TaskOnly = true));
        EngineLoop.RunFor(3);
        Assert.DoesNotContain("StimulusViewElements/label \"RED\"", Host.InputScript.Screen());   // the "task" page waits
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
        WaitForWord("RED");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");  // red: right
        WaitForWord("BLUE");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonC/button");  // the word: wrong
        WaitForWord("YELLOW");                                                        // no answer
        WaitForWord("RED");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonC/button");  // blue ink: right
        Assert.True(scene.RunUntilFinished(30));
        Assert.False(scene.Finished[0].IsAborting);

        var trials = SomTaskTests.Trials(scene.DataFolder, "NewDmccStroop").ToList();
        Assert.Equal(new[] { 0, 2, -1, 2 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, false, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single()["Data"];
        Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => summary[k].AsInteger));

        // The scored assessment with a dataset id naming its own trial file runs that file's trials.
        scene = new TaskScene(TaskScene.StageInfo<DmccStroopTaskStageInfo>(s =>
        {
            s.EnableTutorial = s.EnablePractice = false;
            s.DatasetId = "stroop-a";
            s.TrialJsonFile = Path.Combine(Host.Program.RepoRoot(), "src/Assets/NewDmccStroopTaskScene/trials.json");
        }));
        EngineLoop.RunFor(3);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");                // "task" page
        WaitForWord("RED");
        Assert.True(scene.RunUntilFinished(30));
        Assert.Equal(4, SomTaskTests.Trials(scene.DataFolder, "NewDmccStroop").Count());
    }
}
