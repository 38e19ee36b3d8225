using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class VelveTorTaskTests
{
    const string Panel = "VelveTorTaskModePanel/ControllerViewElements/";

    static void WaitForStim(string word) =>
        Assert.True(EngineLoop.RunUntil(() => Host.InputScript.Screen().Contains($"StimulusViewElements/stimulus \"{word}\""), 10));

    static void Continue()
    {
        EngineLoop.RunFor(1);
        TaskScene.Click(Panel + "TrosViewElements/DefaultTapElement");
    }

    /// <summary>The old task, views, responder and loggers: the trials go to the "VelveTor" log; a
    /// failed practice goes on to the assessment even with Enable Remedial on (the twin runs its
    /// remedial, T18); keys answer through the scene's keyboard input.</summary>
    [Fact]
    public void T17_VelveTor_OldStageRunsFromTheBatteryAndLogsTheAnswers()
    {
        var scene = new TaskScene(TaskScene.StageInfo<VelveTorTaskStageInfo>(s =>
        {
            s.EnableTutorial = false;
            s.EnablePractice = s.EnableRemedial = true;
            s.PracticeTrials = "0";
            s.Trials = "2, 3, 4, 5";
            s.ITIDuration = 0.5;
            s.ResponseTimeoutTime = 2;
            s.UsingKeyboardInputs = true;
            s.KeyboardInputs = "LeftArrow, RightArrow";
        }));
        Continue();                                                 // practice page
        WaitForStim("RED");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonB/button");   // wrong: practice failed
        Continue();                                                 // assessment page, no remedial
        WaitForStim("BLUE");
        Input.TapKey(KeyCode.LeftArrow);                            // right, by key
        WaitForStim("YELLOW");
        TaskScene.Click(Panel + "TaskElements/ResponseViewElements/buttonA/button");   // wrong
        WaitForStim("BLUE");                                        // no answer
        WaitForStim("RED");
        Input.TapKey(KeyCode.RightArrow);                           // right, by key
        Assert.True(scene.RunUntilFinished(10) && !scene.Finished[0].IsAborting);

        Assert.Empty(scene.LogFiles("NewVelveTor"));
        var phases = scene.LogFiles("VelveTor_").OrderBy(f => f).Select(NewVelveTorTaskTests.Trials).ToArray();
        Assert.Equal(new[] { "2", "1 1 0 2" }, phases.Select(p => string.Join(" ", p.Select(t => t["Response"].AsInteger))));
        Assert.Equal(new[] { true, false, false, true }, phases[1].Select(t => t["IsCorrect"].AsBoolean));
        var summaries = SomTaskTests.Events(scene.DataFolder, "Battery").Select(e => e["Data"]).ToArray();
        Assert.Equal(new[] { "1 0 1 0", "4 2 1 1" }, summaries.Select(s => string.Join(" ",
            new[] { "TotalTrials", "NumCorrect", "NumIncorrect", "NoResponse" }.Select(k => s[k].AsInteger))));
    }
}
