using DmccSternberg;
using NewDmccSternberg;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace DMCC.Task
{
    /// <summary>
    /// Entry point of DmccSternbergTaskScene: runs the old Sternberg controller with the phases,
    /// dataset, timing and keyboard settings of its DmccSternbergTaskStageInfo. The old folder has no
    /// task config of its own, so the config is the one of NewDmccSternberg, whose provider the old
    /// controller builds on.
    /// </summary>
    public class DmccSternbergTaskModePanel : MenuTaskModePanel<DmccSternbergTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new DmccSternberg.DmccSternbergTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(DmccSternbergTaskStageInfo stageInfo)
        {
            return new DmccSternbergTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                enableAssessment = stageInfo.EnableAssessment,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                enabledResponseButtonOpacity = (float)stageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = (float)stageInfo.DisabledResponseButtonOpacity,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DmccSternbergTimingConfig()
                {
                    list1Duration = (float)stageInfo.List1Duration,
                    list2Duration = (float)stageInfo.List2Duration,
                    delay = (float)stageInfo.Delay,
                    probeDuration = (float)stageInfo.ProbeDuration,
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
