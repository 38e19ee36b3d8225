using NewLanneVo;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace JALTANEX.Task
{
    /// <summary>
    /// Entry point of LanneVoTaskScene: runs the old LanneVo controller with the phases, trial file,
    /// trial count, timing and keyboard settings of its LanneVoTaskStageInfo. The old controller
    /// runs the old provider and phase builders on NewLanneVo's task (README); the old folder holds
    /// no config, so the config is NewLanneVo's.
    /// </summary>
    public class LanneVoTaskModePanel : MenuTaskModePanel<LanneVoTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new LanneVo.LanneVoTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(LanneVoTaskStageInfo stageInfo)
        {
            return new LanneVoTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                UseTrialCount = stageInfo.UseTrialCount,
                TrialCount = stageInfo.TrialCount,
                LoggingMeta = _loggingMeta,
                TimingConfig = new LanneVoTimingConfig()
                {
                    itiDuration = stageInfo.ITIDuration,
                    responseTimeoutTime = stageInfo.ResponseTimeoutTime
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
