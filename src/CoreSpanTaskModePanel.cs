using CoreSpan;
using EFMat;
using Stimuli;
using UnityEngine;

/// <summary>
/// Mode panel of the letter–number sequencing stage (CoreSpanLetterNumberTaskScene): turns the
/// stage settings into the task config and runs the CoreSpan controller on the scene's view
/// elements.
/// </summary>
public class CoreSpanTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected CoreSpanTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        return new CoreSpanTaskController().Configure(new CoreSpanTaskControllerConfig
        {
            viewElements = controllerViewElements,
            taskConfig = CreateTaskConfig((CoreSpanTaskStageInfo)baseStageInfo)
        }) as CoreSpanTaskController;
    }

    /// <summary>
    /// The answer time and feedback time are the stage's; the practice feedback marks show for the
    /// feedback time, also after a timeout.
    /// </summary>
    private CoreSpanTaskConfig CreateTaskConfig(CoreSpanTaskStageInfo stageInfo)
    {
        var timing = new CoreSpanTimingConfig
        {
            trialTimeoutTime = (float)stageInfo.ResponseTimeoutTime,
            feedbackTime = (float)stageInfo.FeedbackTime,
            timedoutFeedbackTime = (float)stageInfo.FeedbackTime
        };
        controllerViewElements.taskViewElements.responseViewElements.feedbackElements.timingConfig = timing;

        return new CoreSpanTaskConfig
        {
            taskOnlyType = stageInfo.TaskOnlyType,
            enableTutorial = stageInfo.EnableTutorial,
            enablePractice = stageInfo.EnablePractice,
            enableRemedial = stageInfo.EnableRemedial,
            customTutorialTrials = stageInfo.CustomTutorialTrials,
            customPracticeTrials = stageInfo.CustomPracticeTrials,
            customRemedialTrials = stageInfo.CustomRemedialTrials,
            practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial,
            difficultyAlgorithm = stageInfo.DifficultyAlgorithm,
            sequenceType = stageInfo.SequenceType,
            stimulusSetKey = stageInfo.StimulusSetKey,
            TimingConfig = timing,
            LoggingMeta = _loggingMeta
        };
    }
}
