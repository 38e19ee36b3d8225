using NewMuri.Core;
using NewMuriMulti;
using Stimuli;
using TaskPattern;

namespace MuriMulti.Starter
{
    /// <summary>
    /// Entry point of MuriMultiTaskScene: runs the old MuriMulti controller, provider, round
    /// builders (tutorial and practice rounds, then the assessment) and data source with the queue,
    /// trial file and timing of its MuriMultiTaskStageInfo; the task, views and loggers are
    /// NewMuriMulti's (README).
    /// </summary>
    public class MuriMultiTaskModePanel : MenuTaskModePanel<MuriMultiTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new MuriMulti.MuriMultiTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(MuriMultiTaskStageInfo stageInfo)
        {
            return new MuriMultiTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                // The old queue always ends in the assessment.
                enableAssessment = true,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableTutorial2 = stageInfo.EnableTutorial2,
                enablePractice2 = stageInfo.EnablePractice2,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                fixedPracticeTrials2 = stageInfo.PracticeTrials2,
                LoggingMeta = _loggingMeta,
                TimingConfig = new MuriMultiTimingConfig()
                {
                    itiDuration = (float)stageInfo.ITIDuration,
                    feedbackDuration = (float)stageInfo.FeedbackDuration,
                    trialTimeoutTime = (float)stageInfo.ResponseTimeoutTime
                }
            };
        }
    }
}
