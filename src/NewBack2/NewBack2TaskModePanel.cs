/*
 * Builds the Back2 controller and turns a NewBack2TaskStageInfo into a Back2TaskConfig, whose
 * phase flags, trial lists, trial source and timing the tasks provider then reads to build the
 * phases.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// Entry point of NewBack2TaskScene: runs the Back2 phases, dataset and timing of its
    /// NewBack2TaskStageInfo.
    /// </summary>
    public class NewBack2TaskModePanel : CoreTaskModePanel
    {
        protected override ICoreTaskController CreateController()
        {
            return new Back2TaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // This is a direct cast, so a stage info of any other type throws InvalidCastException
            // instead of giving null.
            var back2StageInfo = (NewBack2TaskStageInfo)stageInfo;
            return new Back2TaskConfig()
            {
                taskOnly = back2StageInfo.TaskOnly,
                enableTutorial = back2StageInfo.EnableTutorial,
                enablePractice = back2StageInfo.EnablePractice,
                datasetId = back2StageInfo.DatasetId,
                trialJsonFile = back2StageInfo.TrialJsonFile?.DownloadPath,
                fixedTrials = back2StageInfo.Trials,
                fixedPracticeTrials = back2StageInfo.PracticeTrials,
                LoggingMeta = _loggingMeta,
                TimingConfig = new Back2TimingConfig()
                {
                    itiDuration = (float)back2StageInfo.ITIDuration,
                    stimDisplayTime = (float)back2StageInfo.StimulusDisplayTime,
                    responseTimeOutTime = (float)back2StageInfo.ResponseTimeoutTime,
                    noResponseRequiredTimeOutTime = (float)back2StageInfo.NoResponseRequiredTimeoutTime
                }
            };
        }
    }
}
