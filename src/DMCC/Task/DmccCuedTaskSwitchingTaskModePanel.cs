/*
 * Turns a cued task switching stage's settings into the controller and task config that run its
 * scene. The controller and config types are named with their DmccCuedTaskSwitching namespace, so
 * they do not clash with types brought in by the other usings. The config copies the phase flags,
 * dataset, trial file and fixed trial lists from the stage info as they are. The durations are
 * narrowed to float for the timing config, and the keyboard settings go into one keyboard config.
 * The panel's _loggingMeta is passed on so the task's logs carry it.
 */
using NewDmccCuedTaskSwitching;
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace DMCC.Task
{
    /// <summary>
    /// Entry point of DmccCuedTaskSwitchingTaskScene: runs the old cued task switching controller
    /// with the phases, trial file, timing and keyboard settings of its
    /// DmccCuedTaskSwitchingTaskStageInfo, on the old folder's provider, phase builders, task and
    /// config; the timing config is NewDmccCuedTaskSwitching's (the old folder has none).
    /// </summary>
    public class DmccCuedTaskSwitchingTaskModePanel : MenuTaskModePanel<DmccCuedTaskSwitchingTaskStageInfo>
    {
        /// <summary>
        /// A new controller is returned on each call, so no controller state carries over from an
        /// earlier run of the panel.
        /// </summary>
        protected override ICoreTaskController CreateController()
        {
            return new DmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskController();
        }

        /// <summary>
        /// The fixed trial lists are copied per phase, so the first, second and third practice
        /// rounds each take their own list from the stage info.
        /// </summary>
        protected override ITaskConfig CreateTaskConfig(DmccCuedTaskSwitchingTaskStageInfo stageInfo)
        {
            // The duration fields of the stage info are cast to float one by one, so a value
            // beyond float precision is rounded here.
            return new DmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                enableTutorial2 = stageInfo.EnableTutorial2,
                enablePractice2 = stageInfo.EnablePractice2,
                enableRemedial2 = stageInfo.EnableRemedial2,
                enableTutorial3 = stageInfo.EnableTutorial3,
                enablePractice3 = stageInfo.EnablePractice3,
                enableAssessment = stageInfo.EnableAssessment,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                fixedPracticeTrials2 = stageInfo.PracticeTrials2,
                fixedPracticeTrials3 = stageInfo.PracticeTrials3,
                LoggingMeta = _loggingMeta,
                TimingConfig = new DmccCuedTaskSwitchingTimingConfig()
                {
                    itiDuration = (float)stageInfo.ITIDuration,
                    cueDuration = (float)stageInfo.CueDuration,
                    delayDuration = (float)stageInfo.DelayDuration,
                    probeDuration = (float)stageInfo.ProbeDuration,
                    feedbackDuration = (float)stageInfo.FeedbackDuration,
                    responseTimeoutTime = (float)stageInfo.ResponseTimeoutTime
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
