/*
 * Builds a DalbeVia run from its stage info. CreateController returns a new
 * DalbeViaTaskController. CreateTaskConfig copies the stage's phase flags, dataset, trial file,
 * fixed and practice trials, trial count and timing into a DalbeViaTaskConfig.
 */
using DalbeVia;
using NewMuri;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace JALTANEX.Task
{
    /// <summary>
    /// Entry point of DalbeViaTaskScene: runs the DalbeVia controller with the phases, trial file,
    /// trial count and timing of its DalbeViaTaskStageInfo.
    /// </summary>
    public class DalbeViaTaskModePanel : MenuTaskModePanel<DalbeViaTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new DalbeViaTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(DalbeViaTaskStageInfo stageInfo)
        {
            // ITIDuration and ResponseTimeoutTime are cast to float for the timing config.
            // LoggingMeta comes from the panel's _loggingMeta, and the compressed config is always
            // a new SquaredCompressedConfig rather than a value from the stage.
            return new DalbeViaTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                UseTrialCount = stageInfo.UseTrialCount,
                TrialCount = stageInfo.TrialCount,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DalbeViaTimingConfig()
                {
                    itiDuration = (float)stageInfo.ITIDuration,
                    trialTimeoutTime = (float)stageInfo.ResponseTimeoutTime
                },
                CompressedConfig = new SquaredCompressedConfig()
            };
        }
    }
}
