using System;
using BGC.Scripting;
using Stimuli;

/// <summary>
/// The old MNRead scene's panel, which the menu starts directly rather than through the battery
/// runner: it runs the stage with an MNReadBootstrapper and, when the task ends, moves the battery
/// on, or aborts it when the task was quit.
/// </summary>
public class MNReadNewTaskModePanel : TaskModePanel
{
    public void Setup(Guid contextId, GlobalRuntimeContext scriptContext)
    {
        Setup(contextId, scriptContext, finishParams =>
        {
            if (finishParams.IsAborting)
            {
                BatteryManager.AbortBattery();
            }
            else
            {
                BatteryManager.AdvanceBatteryStage();
            }
        });
    }

    public void BeginTask(MNReadTaskStageInfo stageInfo)
    {
        BeginTask(stageInfo, scriptContext, new MNReadBootstrapper());
    }
}
