using System.Collections.Generic;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

public class DmccAxCptTaskTests
{
    const string Panel = "DmccAxCptTaskModePanel/ControllerViewElements/";

    static bool Shows(string letter) => Host.InputScript.Screen().Contains($"StimulusViewElements/label \"{letter}\"");

    static void Answer(string letter, string button)
    {
        Assert.True(EngineLoop.RunUntil(() => Shows(letter), 20));
        if (button != null)
        {
            TaskScene.Click(Panel + "TaskElements/ResponseViewElements/" + button + "/button");
        }
    }

    /// <summary>
    /// The probe answer is taken once the probe is down; a trial whose file entry names the "mw"
    /// element then asks the question, and the next trial waits for its reply.
    /// </summary>
    static void Reply(int choice)
    {
        Assert.True(EngineLoop.RunUntil(() => !Shows("X"), 5));
        EngineLoop.RunFor(3);
        Assert.DoesNotContain("StimulusViewElements/label \"", Host.InputScript.Screen());
        TaskScene.Click(Panel + "viewElementsProvider/mw/choices" + choice);
    }

    /// <summary>
    /// The old assessment's five trials (trials 3 and 5 ask the mind-wandering question), answered
    /// AX right/right, AY wrong/wrong, BX right/right then reply 3, BY wrong/right, AX none/right
    /// then reply 1; returns the trial events of the "DmccAxCpt" log.
    /// </summary>
    static List<JsonObject> RunAssessment()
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
        Answer("A", "buttonA"); Answer("X", "buttonB");
        Answer("A", "buttonB"); Answer("Y", "buttonB");
        Answer("B", "buttonA"); Answer("X", "buttonA"); Reply(2);
        Answer("B", "buttonB"); Answer("Y", "buttonA");
        Answer("A", null); Answer("X", "buttonB"); Reply(0);
        Assert.True(scene.RunUntilFinished(30) && !scene.Finished[0].IsAborting);

        var summary = SomTaskTests.Events(scene.DataFolder, "Battery").Single();
        Assert.Equal("DmccAxCpt", summary["Name"].AsString);
        Assert.Equal(5, summary["Data"]["TotalTrials"].AsInteger);
        return SomTaskTests.Trials(scene.DataFolder, "DmccAxCpt").ToList();
    }

    [Fact]
    public void T1_DmccAxCpt_OldStageRunsItsOwnBuildersFromTheBatteryAndLogsTheAnswers()
    {
        var trials = RunAssessment();
        Assert.Equal(new[] { 1, 2, 1, 2, 0 }, trials.Select(t => t["FirstResponse"].AsInteger));
        Assert.Equal(new[] { 2, 2, 1, 1, 2 }, trials.Select(t => t["Response"].AsInteger));
        Assert.Equal(new[] { true, false, true, true, true }, trials.Select(t => t["IsCorrect"].AsBoolean));
        Assert.All(trials, t => Assert.False(t["TimedOut"].AsBoolean));
    }
}
