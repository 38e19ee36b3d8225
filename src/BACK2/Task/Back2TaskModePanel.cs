using NewBack2;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace BACK2.Task
{
    /// <summary>
    /// Entry point of Back2TaskScene: runs the old Back2 controller, provider and phase builders (with
    /// their JALVOTIA tutorial set) on the phases, trial file and timing of its Back2TaskStageInfo.
    /// The old folder has no task config or timing of its own, so they are NewBack2's (README).
    /// </summary>
    public class Back2TaskModePanel : MenuTaskModePanel<Back2TaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new Back2.Back2TaskController();
        }

        protected override ITaskConfig CreateTaskConfig(Back2TaskStageInfo stageInfo)
        {
            return new Back2TaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                LoggingMeta = _loggingMeta,
                TimingConfig = new Back2TimingConfig()
                {
                    itiDuration = (float)stageInfo.ITIDuration,
                    stimDisplayTime = (float)stageInfo.StimulusDisplayTime,
                    responseTimeOutTime = (float)stageInfo.ResponseTimeoutTime,
                    noResponseRequiredTimeOutTime = (float)stageInfo.NoResponseRequiredTimeoutTime
                }
            };
        }
    }
}
