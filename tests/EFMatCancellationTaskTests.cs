using System.Linq;
using EFMatCancellation;
using Stimuli;
using UnityEngine;
using Xunit;

public class EFMatCancellationTaskTests
{
    [Fact]
    public void T42_EFMatCancellation_BootstrapperReachesTheAbsentController()
    {
        var scene = new TaskScene(TaskScene.StageInfo<EFMatCancellationTaskStageInfo>(s => s.Algorithm = new EFMatCancellationLegacySequences()));
        EngineLoop.RunFor(2);

        Assert.IsType<EFMatCancellationTaskStageInfo>(scene.Begun[0]);
        var error = Debug.Logged.Single(l => l.message.Contains("EFMatCancellationTaskController is not in this fragment")).message;
        Assert.Contains("EFMatCancellationBootstrapper.CreateController", error);
        Assert.Empty(scene.Finished);
    }
}
