using JALVOTIA.Core;
using NewDmccAxCpt;
using NewMuri.Core;
using Stimuli;
using TaskPattern;
using UnityEngine;

namespace DMCC.Task
{
    /// <summary>
    /// Entry point of DmccAxCptTaskScene: runs the old AX-CPT controller, provider, phase builders
    /// and task (two answers a trial, then the mind-wandering question on trials whose trial file
    /// entry names an element) on the phases, dataset, trial file, timing and keyboard settings of
    /// its DmccAxCptTaskStageInfo. The timing config is the one both states share (README); the
    /// keys answer through the scene's keyboard input.
    /// </summary>
    public class DmccAxCptTaskModePanel : MenuTaskModePanel<DmccAxCptTaskStageInfo>
    {
        [SerializeField] private NewGeneralTaskResponseKeyboardInput keyboardInput;

        protected override ICoreTaskController CreateController()
        {
            return new DmccAxCpt.DmccAxCptTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(DmccAxCptTaskStageInfo stageInfo)
        {
            keyboardInput.keysEnabled = stageInfo.UsingKeyboardInputs;
            keyboardInput.keyString = stageInfo.KeyboardInputs;
            return new DmccAxCpt.DmccAxCptTaskConfig()
            {
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableTutorial2 = stageInfo.EnableTutorial2,
                enablePractice2 = stageInfo.EnablePractice2,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                fixedPracticeTrials2 = stageInfo.PracticeTrials2,
                enabledResponseButtonOpacity = stageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = stageInfo.DisabledResponseButtonOpacity,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DmccAxCptTimingConfig()
                {
                    cueDuration = (float)stageInfo.CueDuration,
                    delayDuration = (float)stageInfo.DelayDuration,
                    borderDuration = (float)stageInfo.BorderDuration,
                    probeDuration = (float)stageInfo.ProbeDuration,
                    itiDuration = (float)stageInfo.ITIDuration,
                    response1Timeout = (float)stageInfo.Response1Timeout,
                    response2Timeout = (float)stageInfo.Response2Timeout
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
