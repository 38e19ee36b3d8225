using Downloadable;
using NewDmccAxCpt;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace DMCC.Task
{
    /// <summary>
    /// Entry point of DmccAxCptTaskScene: runs the old AX-CPT controller, provider and phase builders
    /// on the phases, dataset, trial file, timing and keyboard settings of its DmccAxCptTaskStageInfo.
    /// The builders build on NewDmccAxCpt's base builder, so the task config they read is
    /// NewDmccAxCpt's (README); the trial file path becomes its DownloadableJsonFile.
    /// </summary>
    public class DmccAxCptTaskModePanel : MenuTaskModePanel<DmccAxCptTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new DmccAxCpt.DmccAxCptTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(DmccAxCptTaskStageInfo stageInfo)
        {
            return new DmccAxCptTaskConfig()
            {
                datasetId = stageInfo.DatasetId,
                trialJsonFile = new DownloadableJsonFile() { URL = stageInfo.TrialJsonFile },
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableTutorial2 = stageInfo.EnableTutorial2,
                enablePractice2 = stageInfo.EnablePractice2,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                fixedPracticeTrials2 = stageInfo.PracticeTrials2,
                enabledResponseButtonOpacity = (float)stageInfo.EnabledResponseButtonOpacity,
                disabledResponseButtonOpacity = (float)stageInfo.DisabledResponseButtonOpacity,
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
