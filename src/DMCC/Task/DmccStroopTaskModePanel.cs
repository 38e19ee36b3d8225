using DmccStroop;
using NewDmccStroop;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace DMCC.Task
{
    /// <summary>
    /// Entry point of DmccStroopTaskScene: runs the old Stroop controller, provider, phase builders
    /// and data source with the phases, trial file, timing and keyboard settings of its
    /// DmccStroopTaskStageInfo; the task, views and loggers are NewDmccStroop's (README).
    /// </summary>
    public class DmccStroopTaskModePanel : MenuTaskModePanel<DmccStroopTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new DmccStroop.DmccStroopTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(DmccStroopTaskStageInfo stageInfo)
        {
            return new DmccStroop.DmccStroopTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DmccStroopTimingConfig()
                {
                    stimulusDuration = (float)stageInfo.StimulusDuration,
                    blankDuration = (float)stageInfo.BlankDuration,
                    iti = (float)stageInfo.ITIDuration,
                    trialTimeoutTime = (float)stageInfo.ResponseTimeoutTime
                },
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputsEnabled = stageInfo.UsingKeyboardInputs,
                    keyListString = stageInfo.KeyboardInputs,
                    keyLabelsEnabled = stageInfo.UsingKeyboardTextLabels
                }
            };
        }
    }
}
