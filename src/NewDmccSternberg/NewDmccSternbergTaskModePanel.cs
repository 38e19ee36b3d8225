/*
 * Supplies the Sternberg controller and turns one stage info into one task config: phase flags,
 * dataset choice, button opacities, the panel's logging meta, a timing config and a keyboard
 * config, each copied field by field from the stage.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewDmccSternberg
{
    /// <summary>
    /// Entry point of NewDmccSternbergTaskScene: runs the Sternberg phases, dataset, timing and
    /// keyboard settings of its NewDmccSternbergTaskStageInfo.
    /// </summary>
    public class NewDmccSternbergTaskModePanel : CoreTaskModePanel
    {
        /// <summary>
        /// Returns a new controller on every call.
        /// </summary>
        protected override ICoreTaskController CreateController()
        {
            return new DmccSternbergTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // A direct cast, so a stage info of any other type throws InvalidCastException instead
            // of giving null.
            var sternbergStageInfo = (NewDmccSternbergTaskStageInfo)stageInfo;
            // Durations and opacities come in as doubles and are narrowed to float, and the
            // stage's response timeout becomes the inherited trialTimeoutTime. A stage without a
            // trial file gives a null trialJsonFile through the null-conditional.
            return new DmccSternbergTaskConfig()
            {
                taskOnly = sternbergStageInfo.TaskOnly,
                enableTutorial = sternbergStageInfo.EnableTutorial,
                enablePractice = sternbergStageInfo.EnablePractice,
                enableRemedial = sternbergStageInfo.EnableRemedial,
                enableAssessment = sternbergStageInfo.EnableAssessment,
                datasetId = sternbergStageInfo.DatasetId,
                trialJsonFile = sternbergStageInfo.TrialJsonFile?.DownloadPath,
                fixedTrials = sternbergStageInfo.Trials,
                fixedPracticeTrials = sternbergStageInfo.PracticeTrials,
                enabledResponseButtonOpacity = (float)sternbergStageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = (float)sternbergStageInfo.DisabledResponseButtonOpacity,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DmccSternbergTimingConfig()
                {
                    list1Duration = (float)sternbergStageInfo.List1Duration,
                    list2Duration = (float)sternbergStageInfo.List2Duration,
                    delay = (float)sternbergStageInfo.Delay,
                    probeDuration = (float)sternbergStageInfo.ProbeDuration,
                    iti = (float)sternbergStageInfo.ITIDuration,
                    trialTimeoutTime = (float)sternbergStageInfo.ResponseTimeoutTime
                },
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputsEnabled = sternbergStageInfo.UsingKeyboardInputs,
                    keyListString = sternbergStageInfo.KeyboardInputs,
                    keyLabelsEnabled = sternbergStageInfo.UsingKeyboardTextLabels
                }
            };
        }
    }
}
