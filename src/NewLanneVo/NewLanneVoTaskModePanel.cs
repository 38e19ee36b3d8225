/*
 * Gives the core task panel a LanneVo controller and a task config filled from the stage info:
 * phase switches, dataset, fixed trial lists, logging meta, trial timing and keyboard settings.
 * Values are copied field by field, with no checks.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// Entry point of NewLanneVoTaskScene: runs the LanneVo phases, dataset, timing and keyboard
    /// settings of its NewLanneVoTaskStageInfo.
    /// </summary>
    public class NewLanneVoTaskModePanel : CoreTaskModePanel
    {
        protected override ICoreTaskController CreateController()
        {
            // Each call returns a new controller instance.
            return new LanneVoTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // A stage info of any other type makes this cast throw InvalidCastException instead of
            // giving null.
            var lanneVoStageInfo = (NewLanneVoTaskStageInfo)stageInfo;
            // trialJsonFile stays null when the stage names no JSON file. The ITI and timeout pass
            // through unchanged; the trial sequence later rounds the timeout to whole
            // milliseconds, e.g. 1.2 s becomes 1200.
            return new LanneVoTaskConfig()
            {
                taskOnly = lanneVoStageInfo.TaskOnly,
                enableNewTutorial = lanneVoStageInfo.EnableNewTutorial,
                enableTutorial = lanneVoStageInfo.EnableTutorial,
                enablePractice = lanneVoStageInfo.EnablePractice,
                enableRemedial = lanneVoStageInfo.EnableRemedial,
                enableAssessment = lanneVoStageInfo.EnableAssessment,
                datasetId = lanneVoStageInfo.DatasetId,
                trialJsonFile = lanneVoStageInfo.TrialJsonFile?.DownloadPath,
                fixedTrials = lanneVoStageInfo.Trials,
                fixedPracticeTrials = lanneVoStageInfo.PracticeTrials,
                LoggingMeta = _loggingMeta,
                TimingConfig = new LanneVoTimingConfig()
                {
                    itiDuration = lanneVoStageInfo.ITIDuration,
                    responseTimeoutTime = lanneVoStageInfo.ResponseTimeoutTime
                },
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputsEnabled = lanneVoStageInfo.UsingKeyboardInputs,
                    keyListString = lanneVoStageInfo.KeyboardInputs,
                    keyLabelsEnabled = lanneVoStageInfo.UsingKeyboardTextLabels
                }
            };
        }
    }
}
