using System.Linq;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatPanelsTests
{
    public static TheoryData<BatteryStageInfo, string> Stages => new TheoryData<BatteryStageInfo, string>
    {
        { TaskScene.StageInfo<EFMatHubTaskStageInfo>(), "EFMatHubController" },
    };

    [Theory]
    [MemberData(nameof(Stages))]
    public void T50_EFMatPanels_StartFromTheBatteryAndReachTheirAbsentController(BatteryStageInfo stage, string controller)
    {
        var scene = new TaskScene(stage);
        EngineLoop.RunFor(2);

        Assert.Same(stage.GetType(), scene.Begun[0].GetType());
        Assert.Contains(Debug.Logged, l => l.message.Contains($"{controller} is not in this fragment") && l.message.Contains("TaskModePanel"));
        Assert.Empty(scene.Finished);
    }
}
