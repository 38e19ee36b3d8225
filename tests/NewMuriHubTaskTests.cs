using System.Collections.Generic;
using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewMuriHubTaskTests
{
    /// <summary>The last evaluated trial of the running hub task, as its feedback takes it: right, wrong or timeout.</summary>
    static string Feedback()
    {
        dynamic result = TaskScene.RunningTasks.Single().TrialResult;
        return result.timedOut ? "timeout" : result.isCorrect ? "right" : "wrong";
    }

    /// <summary>Runs the hub stage from a battery through its three trials: the match answered Match
    /// (button B), the non-match answered Match, then a timeout.</summary>
    internal static void RunsThreeTrials(BatteryStageInfo stage, string panel)
    {
        string buttons = panel + "/ControllerViewElements/TaskElements/ResponseViewElements/";
        var scene = new TaskScene(stage);
        var feedback = new List<string>();

        // The first trial waits its 1 s ITI.
        Assert.False(EngineLoop.RunUntil(() => Debug.Logged.Any(l => l.message.StartsWith("ShowStims")), 0.8f));
        EngineLoop.RunFor(0.7f);
        TaskScene.Click(buttons + "itemB/button");
        feedback.Add(Feedback());
        EngineLoop.RunFor(1.5f);
        TaskScene.Click(buttons + "itemB/button");
        feedback.Add(Feedback());
        EngineLoop.RunFor(1.5f);
        // The third trial needs no response: both buttons say NA, and the response times out.
        Assert.Contains("itemA/buttonLabel \"NA\"", Host.InputScript.Screen());
        Assert.True(EngineLoop.RunUntil(() => Debug.Logged.Count(l => l.message.StartsWith("present feedback")) == 3, 20));
        feedback.Add(Feedback());
        Assert.True(scene.RunUntilFinished(20));

        Assert.Equal(new[] { "right", "wrong", "timeout" }, feedback);
        Assert.Equal(3, Debug.Logged.Count(l => l.message.StartsWith("ShowStims")));
        Assert.False(scene.Finished[0].IsAborting);
    }

    [Fact]
    public void T12_NewMuriHub_PresentsEveryTrialScoresTheAnswersAndATimeoutThenFinishes()
    {
        RunsThreeTrials(TaskScene.StageInfo<NewMuriHubTaskStageInfo>(s => s.ResponseTimeoutTime = 3), "NewMuriHubTaskModePanel");
    }
}
