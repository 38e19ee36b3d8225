using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class MuriHubTaskTests
{
    const string Buttons = "MuriHubTaskModePanel/ControllerViewElements/TaskElements/ResponseViewElements/";

    /// <summary>The hub's task logger writes no log (its first-commit logger only feeds the
    /// accumulator), so the run is checked by what the views report.</summary>
    [Fact]
    public void T11_MuriHub_OldStageRunsFromTheBatteryTakesBothButtonsAndATimeout()
    {
        var scene = new TaskScene(TaskScene.StageInfo<MuriHubTaskStageInfo>(s => s.ResponseTimeoutTime = 3));
        // The first trial waits its 1 s ITI.
        Assert.False(EngineLoop.RunUntil(() => Debug.Logged.Any(l => l.message.StartsWith("ShowStims")), 0.8f));
        EngineLoop.RunFor(0.7f);
        TaskScene.Click(Buttons + "itemB/button");
        EngineLoop.RunFor(1.5f);
        TaskScene.Click(Buttons + "itemA/button");
        EngineLoop.RunFor(1.5f);
        Assert.Contains("itemA/buttonLabel \"NA\"", Host.InputScript.Screen());
        Assert.True(scene.RunUntilFinished(20));

        Assert.Equal(3, Debug.Logged.Count(l => l.message.StartsWith("ShowStims")));
        Assert.Contains(Debug.Logged, l => l.message.Contains("TappedButton: 1"));
        Assert.False(scene.Finished[0].IsAborting);
    }
}
