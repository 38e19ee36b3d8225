/*
 * Turns the battery stage's settings into the Chegss task config and supplies the controller that
 * runs its phases. Besides the stage's settings, the config gets the scene's trials asset from the
 * controller view elements and the panel's logging metadata. The tasks provider later reads these
 * flags to pick the tutorial, practice and assessment phases.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// Entry point of ChegssTaskScene: runs the phases, timing, noise, difficulty algorithm and
    /// answer settings of its ChegssTaskStageInfo over the scene's trials.
    /// </summary>
    public class ChegssTaskModePanel : CoreTaskModePanel
    {
        /// <summary>
        /// Each call returns a new controller, whose tasks provider builds the phases from the
        /// config made below.
        /// </summary>
        protected override ICoreTaskController CreateController()
        {
            return new ChegssTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // This is a direct cast, so a stage info of any other type throws InvalidCastException
            // instead of giving a null config.
            var chegssStageInfo = (ChegssTaskStageInfo)stageInfo;
            // ControllerViewElements is read with as, so elements that are not
            // ChegssTaskControllerViewElements fail with a null reference here. The timing and
            // noise values from the stage are cast to float. Both responseTimeOutTime and
            // trialTimeoutTime take ResponseTimeoutTime.
            return new ChegssTaskConfig
            {
                taskOnly = chegssStageInfo.TaskOnly,
                enableNewTutorial = chegssStageInfo.EnableNewTutorial,
                enablePractice = chegssStageInfo.EnablePractice,
                enableAssessment = chegssStageInfo.EnableAssessment,
                feedbackSettings = chegssStageInfo.FeedbackSettings,
                enabledResponseButtonOpacity = chegssStageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = chegssStageInfo.DisabledResponseButtonOpacity,
                useDifficultyAlgorithm = chegssStageInfo.UseDifficultyAlgorithm,
                difficultyAlgorithm = chegssStageInfo.DifficultyAlgorithm,
                DatasetSourceAsset = (ControllerViewElements as ChegssTaskControllerViewElements).datasetSourceAsset,
                LoggingMeta = _loggingMeta,
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig
                {
                    keyboardInputsEnabled = chegssStageInfo.UsingKeyboardInputs,
                    keyListString = chegssStageInfo.KeyboardInputs,
                    keyLabelsEnabled = chegssStageInfo.UsingKeyboardTextLabels
                },
                useSubmitButton = chegssStageInfo.UseSubmitButton,
                submitButtonText = chegssStageInfo.SubmitButtonText,
                enableSkip = chegssStageInfo.EnableSkip,
                skipButtonKey = chegssStageInfo.SkipButtonKey,
                TimingConfig = new ChegssTimingConfig
                {
                    itiDuration = (float)chegssStageInfo.ITIDuration,
                    stimDelayDuration = (float)chegssStageInfo.StimDelayDuration,
                    responseTimeOutTime = (float)chegssStageInfo.ResponseTimeoutTime,
                    feedbackDuration = (float)chegssStageInfo.FeedbackDuration,
                    trialTimeoutTime = (float)chegssStageInfo.ResponseTimeoutTime
                },
                noiseVolume = (float)chegssStageInfo.NoiseVolume,
                terminateAfterNTrials = chegssStageInfo.TerminateAfterNTrials
            };
        }
    }
}
