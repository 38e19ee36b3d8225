using NewMuri;
using NewMuri.Core;
using NewVelveTor;
using Stimuli;
using TaskPattern;

namespace JALTANEX.Task
{
    /// <summary>
    /// Entry point of VelveTorTaskScene: runs VelveTor with the phases, trial file, trial count,
    /// timing and keyboard settings of its VelveTorTaskStageInfo. The old folder holds no controller,
    /// provider or builders, so the controller and the config it reads are NewVelveTor's (README).
    /// </summary>
    public class VelveTorTaskModePanel : MenuTaskModePanel<VelveTorTaskStageInfo>
    {
        protected override ICoreTaskController CreateController()
        {
            return new VelveTorTaskController();
        }

        protected override ITaskConfig CreateTaskConfig(VelveTorTaskStageInfo stageInfo)
        {
            return new VelveTorTaskConfig()
            {
                taskOnly = stageInfo.TaskOnly,
                enableTutorial = stageInfo.EnableTutorial,
                enablePractice = stageInfo.EnablePractice,
                enableRemedial = stageInfo.EnableRemedial,
                // The old phases always end in the assessment.
                enableAssessment = true,
                datasetId = stageInfo.DatasetId,
                trialJsonFile = stageInfo.TrialJsonFile,
                fixedTrials = stageInfo.Trials,
                fixedPracticeTrials = stageInfo.PracticeTrials,
                UseTrialCount = stageInfo.UseTrialCount,
                TrialCount = stageInfo.TrialCount,
                LoggingMeta = _loggingMeta,
                TimingConfig = new VelveTorTimingConfig()
                {
                    itiDuration = stageInfo.ITIDuration,
                    responseTimeoutTime = stageInfo.ResponseTimeoutTime,
                    trialTimeoutTime = (float)stageInfo.ResponseTimeoutTime
                },
                KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
                {
                    keyboardInputsEnabled = stageInfo.UsingKeyboardInputs,
                    keyListString = stageInfo.KeyboardInputs,
                    keyLabelsEnabled = stageInfo.UsingKeyboardTextLabels
                },
                CompressedConfig = new SquaredCompressedConfig()
            };
        }
    }
}
