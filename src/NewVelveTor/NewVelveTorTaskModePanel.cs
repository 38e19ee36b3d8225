/*
 * Builds the Stroop-squared task's controller and turns the stage info into its task config: phase
 * switches, trial sources, trial count, button opacities, stimulus offset, feedback settings,
 * timing and keyboard keys, together with the panel's logging meta.
 */
using NewMuri;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// Entry point of NewVelveTorTaskScene: runs the Stroop-squared phases, dataset, timing,
    /// button, keyboard and feedback settings of its NewVelveTorTaskStageInfo.
    /// </summary>
    public class NewVelveTorTaskModePanel : CoreTaskModePanel
    {
        /// <summary>
        /// Each call returns a new controller.
        /// </summary>
        protected override ICoreTaskController CreateController()
        {
            return new VelveTorTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // Any other stage info type throws InvalidCastException here.
            var velveTorStageInfo = (NewVelveTorTaskStageInfo)stageInfo;
            // A stage without a trial file passes a null path, so the data source uses the
            // dataset's text asset instead. ResponseTimeoutTime fills both responseTimeoutTime,
            // which the responder reads, and the float trialTimeoutTime. The opacities are
            // narrowed to float, the keyboard keys are passed as one string, and the compressed
            // config keeps its defaults.
            return new VelveTorTaskConfig()
            {
                taskOnly = velveTorStageInfo.TaskOnly,
                enableNewTutorial = velveTorStageInfo.EnableNewTutorial,
                enableTutorial = velveTorStageInfo.EnableTutorial,
                enablePractice = velveTorStageInfo.EnablePractice,
                enableRemedial = velveTorStageInfo.EnableRemedial,
                enableAssessment = velveTorStageInfo.EnableAssessment,
                PracticeErrorsForRemedial = velveTorStageInfo.PracticeErrorsForRemedial,
                datasetId = velveTorStageInfo.DatasetId,
                trialJsonFile = velveTorStageInfo.TrialJsonFile?.DownloadPath,
                fixedTrials = velveTorStageInfo.Trials,
                fixedPracticeTrials = velveTorStageInfo.PracticeTrials,
                UseTrialCount = velveTorStageInfo.UseTrialCount,
                TrialCount = velveTorStageInfo.TrialCount,
                enabledResponseButtonOpacity = (float)velveTorStageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = (float)velveTorStageInfo.DisabledResponseButtonOpacity,
                stimulusVerticalOffset = velveTorStageInfo.StimulusVerticalOffset,
                feedbackSettings = velveTorStageInfo.FeedbackSettings,
                LoggingMeta = _loggingMeta,
                TimingConfig = new VelveTorTimingConfig()
                {
                    itiDuration = velveTorStageInfo.ITIDuration,
                    responseTimeoutTime = velveTorStageInfo.ResponseTimeoutTime,
                    trialTimeoutTime = (float)velveTorStageInfo.ResponseTimeoutTime
                },
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputsEnabled = velveTorStageInfo.UsingKeyboardInputs,
                    keyListString = velveTorStageInfo.KeyboardInputs,
                    keyLabelsEnabled = velveTorStageInfo.UsingKeyboardTextLabels
                },
                CompressedConfig = new SquaredCompressedConfig()
            };
        }
    }
}
