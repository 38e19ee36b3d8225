using Downloadable;
using NewMuri.Core;
using NewMuriMulti;
using Stimuli;
using TaskPattern;

namespace MuriMulti.Starter
{
    /// <summary>
    /// Entry point of MuriMultiTaskScene: runs the old MuriMulti controller with the queue, trial
    /// file and timing of its MuriMultiTaskStageInfo. The old controller builds on NewMuriMulti's
    /// provider (README), so the config is NewMuriMulti's; the trial file path becomes its
    /// DownloadableJsonFile.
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
                trialJsonFile = new DownloadableJsonFile() { URL = stageInfo.TrialJsonFile },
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
