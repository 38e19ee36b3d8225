using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class NewMuriHubTaskTests
{
    /// <summary>Runs the hub stage from a battery through its three trials: button B, button A, then a timeout.</summary>
    internal static void RunsThreeTrials(BatteryStageInfo stage, string panel)
    {
        string buttons = panel + "/ControllerViewElements/TaskElements/ResponseViewElements/";
        var scene = new TaskScene(stage);

        // The first trial waits its 1 s ITI.
        Assert.False(EngineLoop.RunUntil(() => Debug.Logged.Any(l => l.message.StartsWith("ShowStims")), 0.8f));
        EngineLoop.RunFor(0.7f);
        TaskScene.Click(buttons + "itemB/button");
        EngineLoop.RunFor(1.5f);
        TaskScene.Click(buttons + "itemA/button");
        EngineLoop.RunFor(1.5f);
        // The third trial needs no response: both buttons say NA, and the response times out.
        Assert.Contains("itemA/buttonLabel \"NA\"", Host.InputScript.Screen());
        Assert.True(scene.RunUntilFinished(20));

        Assert.Equal(3, Debug.Logged.Count(l => l.message.StartsWith("ShowStims")));
        Assert.Contains(Debug.Logged, l => l.message.Contains("TappedButton: 1"));
        Assert.Contains(Debug.Logged, l => l.message.Contains("TappedButton: 0"));
        Assert.False(scene.Finished[0].IsAborting);
    }

    [Fact]
    public void T12_NewMuriHub_PresentsEveryTrialTakesBothButtonsAndATimeoutThenFinishes()
    {
        RunsThreeTrials(TaskScene.StageInfo<NewMuriHubTaskStageInfo>(s => s.ResponseTimeoutTime = 3), "NewMuriHubTaskModePanel");
    }
}
