using Downloadable;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Entry point of NewMuriMultiTaskScene: runs the multi task phases, trial selections and timing
    /// of its NewMuriMultiTaskStageInfo.
    /// </summary>
    public class NewMuriMultiTaskModePanel : CoreTaskModePanel
    {
        protected override ICoreTaskController CreateController()
        {
            return new MuriMultiTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            var multiStageInfo = (NewMuriMultiTaskStageInfo)stageInfo;
            return new MuriMultiTaskConfig()
            {
                taskOnly = multiStageInfo.TaskOnly,
                enableAssessment = multiStageInfo.EnableAssessment,
                enableTutorial = multiStageInfo.EnableTutorial,
                enableTutorial2 = multiStageInfo.EnableTutorial2,
                enablePractice = multiStageInfo.EnablePractice,
                enablePractice2 = multiStageInfo.EnablePractice2,
                enableRemedial = multiStageInfo.EnableRemedial,
                enableRemedial2 = multiStageInfo.EnableRemedial2,
                datasetId = multiStageInfo.DatasetId,
                // The data source reads the download path, so a stage without a file gets an empty
                // one and its trials come from the dataset asset.
                trialJsonFile = multiStageInfo.TrialJsonFile ?? new DownloadableJsonFile(),
                fixedTrials = multiStageInfo.Trials,
                fixedPracticeTrials = multiStageInfo.PracticeTrials,
                fixedPracticeTrials2 = multiStageInfo.PracticeTrials2,
                practiceErrorsForRemedial = multiStageInfo.PracticeErrorsForRemedial,
                LoggingMeta = _loggingMeta,
                TimingConfig = new MuriMultiTimingConfig()
                {
                    itiDuration = (float)multiStageInfo.ITIDuration,
                    feedbackDuration = (float)multiStageInfo.FeedbackDuration,
                    trialTimeoutTime = (float)multiStageInfo.ResponseTimeoutTime
                }
            };
        }
    }
}
