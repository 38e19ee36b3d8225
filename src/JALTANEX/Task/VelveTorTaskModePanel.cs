using JALVOTIA.Core;
using NewMuri;
using NewMuri.Core;
using Stimuli;
using TaskPattern;
using UnityEngine;
using VelveTor;

namespace JALTANEX.Task
{
    /// <summary>
    /// Entry point of VelveTorTaskScene: runs the old VelveTor controller, provider, phase builders
    /// and task with the phases, trial file, trial count, timing and keyboard settings of its
    /// VelveTorTaskStageInfo; the keys answer through the scene's keyboard input, which the old
    /// response view reads.
    /// </summary>
    public class VelveTorTaskModePanel : MenuTaskModePanel<VelveTorTaskStageInfo>
    {
        [SerializeField] private NewGeneralTaskResponseKeyboardInput keyboardInput;

        protected override ICoreTaskController CreateController()
        {
            return new VelveTorTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(VelveTorTaskStageInfo stageInfo)
        {
            keyboardInput.keysEnabled = stageInfo.UsingKeyboardInputs;
            keyboardInput.keyString = stageInfo.KeyboardInputs;
            return new VelveTorTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                UseTrialCount = stageInfo.UseTrialCount,
                TrialCount = stageInfo.TrialCount,
                LoggingMeta = _loggingMeta,
                TimingConfig = new VelveTorTimingConfig()
                {
                    itiDuration = (float)stageInfo.ITIDuration,
                    trialTimeoutTime = (float)stageInfo.ResponseTimeoutTime
                },
                KeyboardConfig = new NewGeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputObject = keyboardInput,
                    keyLabelsEnabled = stageInfo.UsingKeyboardTextLabels
                },
                CompressedConfig = new SquaredCompressedConfig()
            };
        }
    }
}
