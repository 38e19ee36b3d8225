using System;
using BGC.Scripting;
using Stimuli;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// The entry point of a task scene that MenuManager opens itself (Initiate&lt;X&gt;Task), as the
    /// old MURI, DMCC, JALTANEX and BACK2 tasks are: BeginTask(stageInfo, scriptContext) sets the
    /// entry point up with the script context and begins it; when the task is done, the battery is
    /// advanced, or aborted after a confirmed quit, as the old panels did.
    /// </summary>
    public abstract class MenuTaskModePanel<TStageInfo> : CoreTaskModePanel where TStageInfo : GeneralBatteryStageInfo
    {
        public void BeginTask(TStageInfo stageInfo, GlobalRuntimeContext scriptContext)
        {
            Setup(Guid.Empty, scriptContext, FinishStage);
            BeginTask(stageInfo);
        }

        protected abstract ITaskConfig CreateTaskConfig(TStageInfo stageInfo);

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            return CreateTaskConfig((TStageInfo)stageInfo);
        }

        private static void FinishStage(FinishBatteryStageParams finishParams)
        {
            if (finishParams.IsAborting)
            {
                BatteryManager.AbortBattery(true);
            }
            else
            {
                BatteryManager.AdvanceBatteryStage();
            }
        }
    }
}
