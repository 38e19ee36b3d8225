/*
 * Builds the Stroop run. The panel supplies a DmccStroopTaskController and turns the stage info
 * into one DmccStroopTaskConfig, copying into it the phase flags, dataset and trial selections,
 * logging meta, timing and keyboard settings.
 */
using Downloadable;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Entry point of NewDmccStroopTaskScene: runs the Stroop phases, trial file, timing and keyboard
    /// settings of its NewDmccStroopTaskStageInfo.
    /// </summary>
    public class NewDmccStroopTaskModePanel : CoreTaskModePanel
    {
        protected override ICoreTaskController CreateController()
        {
            return new DmccStroopTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // This direct cast throws InvalidCastException for any other stage info type, so this
            // panel must only be given a NewDmccStroopTaskStageInfo.
            var stroopStageInfo = (NewDmccStroopTaskStageInfo)stageInfo;
            // A missing trial file is replaced with an empty DownloadableJsonFile, so the config
            // never holds null there. The stage durations are cast to float, and
            // ResponseTimeoutTime becomes the inherited trialTimeoutTime.
            return new DmccStroopTaskConfig()
            {
                taskOnly = stroopStageInfo.TaskOnly,
                enableTutorial = stroopStageInfo.EnableTutorial,
                enablePractice = stroopStageInfo.EnablePractice,
                datasetId = stroopStageInfo.DatasetId,
                trialJsonFile = stroopStageInfo.TrialJsonFile ?? new DownloadableJsonFile(),
                fixedTrials = stroopStageInfo.Trials,
                fixedPracticeTrials = stroopStageInfo.PracticeTrials,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DmccStroopTimingConfig()
                {
                    stimulusDuration = (float)stroopStageInfo.StimulusDuration,
                    blankDuration = (float)stroopStageInfo.BlankDuration,
                    iti = (float)stroopStageInfo.ITIDuration,
                    trialTimeoutTime = (float)stroopStageInfo.ResponseTimeoutTime
                },
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputsEnabled = stroopStageInfo.UsingKeyboardInputs,
                    keyListString = stroopStageInfo.KeyboardInputs,
                    keyLabelsEnabled = stroopStageInfo.UsingKeyboardTextLabels
                }
            };
        }
    }
}
