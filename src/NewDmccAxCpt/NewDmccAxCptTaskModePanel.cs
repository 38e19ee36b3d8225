/*
 * Supplies the base panel with an AX-CPT task controller and a task config built from the stage's
 * settings. CreateTaskConfig copies each stage value into the config, its timing config and its
 * keyboard config, narrowing the numeric timing and opacity values to float.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Entry point of NewDmccAxCptTaskScene: runs the AX-CPT phases, dataset, timing and keyboard
    /// settings of its NewDmccAxCptTaskStageInfo.
    /// </summary>
    public class NewDmccAxCptTaskModePanel : CoreTaskModePanel
    {
        protected override ICoreTaskController CreateController()
        {
            // Each call makes a new controller.
            return new DmccAxCptTaskController();
        }

        /// <summary>
        /// Builds a new config object on each call from the stage info it is given.
        /// </summary>
        protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
        {
            // A direct cast, so any other stage info type throws InvalidCastException here instead
            // of giving a null config.
            var axCptStageInfo = (NewDmccAxCptTaskStageInfo)stageInfo;
            // The keyboard config is always built, so KeyboardConfig is never null here;
            // _loggingMeta comes from the base panel, and fixedStimDuration is copied without the
            // float cast the other timing values get.
            return new DmccAxCptTaskConfig()
            {
                datasetId = axCptStageInfo.DatasetId,
                trialJsonFile = axCptStageInfo.TrialJsonFile,
                enableNewTutorial = axCptStageInfo.EnableNewTutorial,
                taskOnly = axCptStageInfo.TaskOnly,
                enableTutorial = axCptStageInfo.EnableTutorial,
                enablePractice = axCptStageInfo.EnablePractice,
                enableTutorial2 = axCptStageInfo.EnableTutorial2,
                enablePractice2 = axCptStageInfo.EnablePractice2,
                enableAssessment = axCptStageInfo.EnableAssessment,
                fixedTrials = axCptStageInfo.Trials,
                fixedPracticeTrials = axCptStageInfo.PracticeTrials,
                fixedPracticeTrials2 = axCptStageInfo.PracticeTrials2,
                enabledResponseButtonOpacity = (float)axCptStageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = (float)axCptStageInfo.DisabledResponseButtonOpacity,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DmccAxCptTimingConfig()
                {
                    cueDuration = (float)axCptStageInfo.CueDuration,
                    delayDuration = (float)axCptStageInfo.DelayDuration,
                    borderDuration = (float)axCptStageInfo.BorderDuration,
                    probeDuration = (float)axCptStageInfo.ProbeDuration,
                    itiDuration = (float)axCptStageInfo.ITIDuration,
                    response1Timeout = (float)axCptStageInfo.Response1Timeout,
                    response2Timeout = (float)axCptStageInfo.Response2Timeout,
                    fixedStimDuration = axCptStageInfo.FixedStimDuration
                },
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputsEnabled = axCptStageInfo.UsingKeyboardInputs,
                    keyListString = axCptStageInfo.KeyboardInputs,
                    keyLabelsEnabled = axCptStageInfo.UsingKeyboardTextLabels
                }
            };
        }
    }
}
