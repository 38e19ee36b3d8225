using DmccSternberg;
using JALVOTIA.Core;
using NewDmccSternberg;
using NewMuri.Core;
using Stimuli;
using TaskPattern;
using UnityEngine;

namespace DMCC.Task
{
    /// <summary>
    /// Entry point of DmccSternbergTaskScene: runs the old Sternberg controller, provider, phase
    /// builders and task with the phases, dataset, timing and keyboard settings of its
    /// DmccSternbergTaskStageInfo; the keys answer through the scene's keyboard input, which the old
    /// response view listens to. The timing config is the twin's (the old folder has none).
    /// </summary>
    public class DmccSternbergTaskModePanel : MenuTaskModePanel<DmccSternbergTaskStageInfo>
    {
        [SerializeField] private NewGeneralTaskResponseKeyboardInput keyboardInput;

        protected override ICoreTaskController CreateController()
        {
            return new DmccSternberg.DmccSternbergTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(DmccSternbergTaskStageInfo stageInfo)
        {
            keyboardInput.keysEnabled = stageInfo.UsingKeyboardInputs;
            keyboardInput.keyString = stageInfo.KeyboardInputs;
            return new DmccSternberg.DmccSternbergTaskConfig()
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
                KeyboardConfig = new NewGeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputObject = keyboardInput,
                    keyLabelsEnabled = stageInfo.UsingKeyboardTextLabels
                }
            };
        }
    }
}
