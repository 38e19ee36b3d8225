using NewMNRead;
using Stimuli;
using UnityEngine;
using Xunit;

/// <summary>
/// T40 (MNRead old, new and VR) and T44 (skinning): each stage runs from a battery through its
/// panel and bootstrapper as far as the first commit goes, up to its controller, which is not in
/// this fragment.
/// </summary>
public class MNReadAndSkinningTaskTests
{
    static void RunUpToTheController(BatteryStageInfo stage, string controller)
    {
        Debug.Logged.Clear();
        var scene = new TaskScene(stage);
        EngineLoop.RunFor(2);
        Assert.Contains(Debug.Logged, l => l.message.Contains("NotSupportedException: " + controller));
        Assert.Empty(scene.Finished);
    }

    [Fact]
    public void T40_MNRead_OldNewAndVRStagesRunTheirBootstrappersUpToTheAbsentControllers()
    {
        RunUpToTheController(TaskScene.StageInfo<MNReadTaskStageInfo>(s => s.FeedbackTime = 1), "MNReadNewTaskController");
        Assert.NotNull(Object.FindObjectOfType<MNReadNewTaskModePanel>());

        var newMNRead = TaskScene.StageInfo<NewMNReadTaskStageInfo>(s => s.AllowQuitButton = true);
        RunUpToTheController(newMNRead, "NewMNReadTaskController");
        Assert.Equal(newMNRead.TaskId, GlobalServiceProvider.GetResourceFromContext<System.Guid>(GlobalServiceProvider.GetContextId<NewMNReadTaskStageInfo>(), "taskId"));

        RunUpToTheController(TaskScene.StageInfo<XRPsysMNReadTaskStageInfo>(), "NewMNReadTaskController");
        Assert.NotNull(Object.FindObjectOfType<NewMNReadTaskModePanel>());
    }

    [Fact]
    public void T44_Skinning_StageRunsItsBootstrapperUpToTheAbsentController()
    {
        RunUpToTheController(TaskScene.StageInfo<SkinningTaskStageInfo>(s => s.FeedbackDuration = 2), "SkinningTaskController");
    }
}
