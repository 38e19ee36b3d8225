/*
 * Turns a match-to-sample stage's settings into the task config and supplies the controller that
 * runs its phases. CreateTaskConfig copies the stage's phase flags, answer and keyboard settings,
 * difficulty algorithm and item selector. It casts the timing values to float and takes the trial
 * asset from the controller view elements rather than from the stage info.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Entry point of MatchToSampleTaskScene: runs the phases, timing, difficulty algorithm, item
    /// selector and answer settings of its MatchToSampleTaskStageInfo over the scene's trials.
    /// </summary>
    public class MatchToSampleTaskModePanel : CoreTaskModePanel
    {
        protected override ICoreTaskController CreateController()
        {
            return new MatchToSampleTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // The stage info must be a MatchToSampleTaskStageInfo; any other type throws
            // InvalidCastException here.
            var matchStageInfo = (MatchToSampleTaskStageInfo)stageInfo;
            // ControllerViewElements must be MatchToSampleTaskControllerViewElements, or the
            // as-cast gives null and reading datasetSourceAsset throws. responseTimeOutTime and
            // trialTimeoutTime both come from ResponseTimeOutTime, so a stage value of 5 sets both
            // to 5. useDifficultyAlgorithm and difficultyAlgorithm are copied separately, and the
            // task adapts only when the flag is on and the algorithm is set.
            return new MatchToSampleTaskConfig
            {
                taskOnly = matchStageInfo.TaskOnly,
                enableNewTutorial = matchStageInfo.EnableNewTutorial,
                enablePractice = matchStageInfo.EnablePractice,
                enableAssessment = matchStageInfo.EnableAssessment,
                feedbackSettings = matchStageInfo.FeedbackSettings,
                enabledResponseButtonOpacity = matchStageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = matchStageInfo.DisabledResponseButtonOpacity,
                useDifficultyAlgorithm = matchStageInfo.UseDifficultyAlgorithm,
                difficultyAlgorithm = matchStageInfo.DifficultyAlgorithm,
                itemSelector = matchStageInfo.ItemSelector,
                DatasetSourceAsset = (ControllerViewElements as MatchToSampleTaskControllerViewElements).datasetSourceAsset,
                LoggingMeta = _loggingMeta,
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig
                {
                    keyboardInputsEnabled = matchStageInfo.UsingKeyboardInputs,
                    keyListString = matchStageInfo.KeyboardInputs,
                    keyLabelsEnabled = matchStageInfo.UsingKeyboardTextLabels
                },
                useSubmitButton = matchStageInfo.UseSubmitButton,
                submitButtonText = matchStageInfo.SubmitButtonText,
                enableSkip = matchStageInfo.EnableSkip,
                skipButtonKey = matchStageInfo.SkipButtonKey,
                disableResponseDuringStim = matchStageInfo.DisableResponseDuringStim,
                TimingConfig = new MatchToSampleTimingConfig
                {
                    itiDuration = (float)matchStageInfo.ITIDuration,
                    delayDuration = (float)matchStageInfo.DelayDuration,
                    stimDisplayTime = (float)matchStageInfo.StimulusDisplayTime,
                    responseTimeOutTime = (float)matchStageInfo.ResponseTimeOutTime,
                    feedbackDuration = (float)matchStageInfo.FeedbackDuration,
                    fixedStimDuration = matchStageInfo.FixedStimDuration,
                    trialTimeoutTime = (float)matchStageInfo.ResponseTimeOutTime
                },
                terminateAfterNTrials = matchStageInfo.TerminateAfterNTrials
            };
        }
    }
}
