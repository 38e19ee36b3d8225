/*
 * Maps one stage's settings into a cued task switching run. CreateController gives the base panel
 * a new controller, and CreateTaskConfig copies the stage info's phase flags, dataset choice,
 * fixed trial lists, timing values and keyboard options one for one into a new task config.
 */
using NewMuri.Core;
using Stimuli;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Entry point of NewDmccCuedTaskSwitchingTaskScene: runs the cued task switching phases,
  /// dataset, timing and keyboard settings of its NewDmccCuedTaskSwitchingTaskStageInfo.
  /// </summary>
  public class NewDmccCuedTaskSwitchingTaskModePanel : CoreTaskModePanel
  {
    protected override ICoreTaskController CreateController()
    {
      // A new controller is made on each call, and no stage setting is passed to it here.
      return new DmccCuedTaskSwitchingTaskController();
    }

    protected override ITaskConfig CreateTaskConfig(GeneralBatteryStageInfo stageInfo)
    {
      // This is a direct cast, so a stage info of any other type throws InvalidCastException
      // instead of giving a null config.
      var cuedStageInfo = (NewDmccCuedTaskSwitchingTaskStageInfo)stageInfo;
      // With no trial file, the ?. leaves trialJsonFile null, so the data source uses datasetId
      // instead. LoggingMeta comes from the panel's own _loggingMeta, and each duration is cast to
      // float for the timing config.
      return new DmccCuedTaskSwitchingTaskConfig()
      {
        enableNewTutorial = cuedStageInfo.EnableNewTutorial,
        taskOnly = cuedStageInfo.TaskOnly,
        enableTutorial = cuedStageInfo.EnableTutorial,
        enablePractice = cuedStageInfo.EnablePractice,
        enableRemedial = cuedStageInfo.EnableRemedial,
        enableTutorial2 = cuedStageInfo.EnableTutorial2,
        enablePractice2 = cuedStageInfo.EnablePractice2,
        enableRemedial2 = cuedStageInfo.EnableRemedial2,
        enableTutorial3 = cuedStageInfo.EnableTutorial3,
        enablePractice3 = cuedStageInfo.EnablePractice3,
        enableRemedial3 = cuedStageInfo.EnableRemedial3,
        enableAssessment = cuedStageInfo.EnableAssessment,
        datasetId = cuedStageInfo.DatasetId,
        trialJsonFile = cuedStageInfo.TrialJsonFile?.DownloadPath,
        fixedTrials = cuedStageInfo.Trials,
        fixedPracticeTrials = cuedStageInfo.PracticeTrials,
        fixedPracticeTrials2 = cuedStageInfo.PracticeTrials2,
        fixedPracticeTrials3 = cuedStageInfo.PracticeTrials3,
        LoggingMeta = _loggingMeta,
        TimingConfig = new DmccCuedTaskSwitchingTimingConfig()
        {
          itiDuration = (float)cuedStageInfo.ITIDuration,
          cueDuration = (float)cuedStageInfo.CueDuration,
          delayDuration = (float)cuedStageInfo.DelayDuration,
          probeDuration = (float)cuedStageInfo.ProbeDuration,
          feedbackDuration = (float)cuedStageInfo.FeedbackDuration,
          responseTimeoutTime = (float)cuedStageInfo.ResponseTimeoutTime,
          fixedStimDuration = cuedStageInfo.FixedStimDuration
        },
        KeyboardConfig = new GeneralTaskResponseKeyboardInputConfig()
        {
          keyboardInputsEnabled = cuedStageInfo.UsingKeyboardInputs,
          keyListString = cuedStageInfo.KeyboardInputs,
          keyLabelsEnabled = cuedStageInfo.UsingKeyboardTextLabels
        }
      };
    }
  }
}
