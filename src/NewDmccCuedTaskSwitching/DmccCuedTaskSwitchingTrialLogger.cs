/*
 * Writes a general log for a sequence of trials: a Start event, one Trial event per result, and an
 * End event. Each Trial event combines the result's response and timing with the content of the
 * item configurator's current trial. SetItemAndTaskConfigurator must therefore be called before
 * the first result, and the configurator must still hold the trial that was just answered.
 */
using BGC.Scripting;
using BGC.Utility;
using LightJson;
using Newtonsoft.Json;
using NewMuri;
using TaskPattern;
using UnityEngine;
using NewMuri.Core;
using EFMat;

namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTrialLogger : EFMatTrialLogger
  {
    private GeneralPartLog TrialLog;

    private DmccCuedTaskSwitchingItemConfigurator itemConfigurator;
    private DmccCuedTaskSwitchingTaskConfig taskConfigurator;

    public override void BeginTrialLogger()
    {
      var operationLogName = "NewDmccCuedTaskSwitching";

      // The log name is fixed, so every run of this task logs under the same operation name.
      TrialLog = LogManager.CreateGeneralLog(operationLogName, serializedStageInfo, serializedScriptContext);
      TrialLog.LogJsonObject(new JsonObject { {"Event", "Start"}, {"Time", Epoch.Time} });
    }

    public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      // If a result arrives before BeginTrialLogger, the log is started here, so the Start event
      // always comes first.
      if (TrialLog == null)
        BeginTrialLogger();

      var trialResult = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;

      // Software and hardware timestamps are logged side by side. The hardware ones also get
      // adjusted versions, and a reaction time is computed for each clock, taking the timeout flag
      // into account.
      TrialLog.LogJsonObject(new JsonObject
      {
        {"Event", "Trial"},
        {"Condition", itemConfigurator.Trial.condition},
        {"TrialType", itemConfigurator.Trial.trialType},
        {"Cue", itemConfigurator.Trial.cue},
        {"Probe", itemConfigurator.Trial.probe},
        {"ProbeColor", itemConfigurator.Trial.probeColor},
        {"CorrectResponse", itemConfigurator.Trial.correct},
        {"Response", trialResult.response},
        {"IsCorrect", trialResult.isCorrect},
        {"SwitchTrial", itemConfigurator.Trial.trialSwitch},
        {"PresentationTime", trialResult.presentationTime},
        {"ResponseStartTime", trialResult.responseStartTime},
        {"ResponseStartTimeHW", trialResult.responseStartTimeHW},
        {"ResponseStartTimeHWA", GeneralTaskTrialLogger.CalculateAdjustedInputTime(trialResult.responseStartTimeHW)},
        {"ResponseTime", trialResult.responseTime},
        {"ResponseTimeHW", trialResult.responseTimeHW},
        {"ResponseTimeHWA", GeneralTaskTrialLogger.CalculateAdjustedInputTime(trialResult.responseTimeHW)},
        {"ReactionTime", GeneralTaskTrialLogger.CalculateReactionTime(trialResult.responseStartTime, trialResult.responseTime, trialResult.timedOut, 1)},
        {"ReactionTimeHW", GeneralTaskTrialLogger.CalculateReactionTime(trialResult.responseStartTimeHW, trialResult.responseTimeHW, trialResult.timedOut, 1000)},
        {"TimedOut", trialResult.timedOut},
      });
    }

    public override void EndTrialLogger()
    {
      // The log must already exist, created by BeginTrialLogger or by a logged result.
      TrialLog.LogJsonObject(new JsonObject { {"Event", "End"}, {"Time", Epoch.Time} });
    }
    
    public void SetItemAndTaskConfigurator(
      DmccCuedTaskSwitchingItemConfigurator itemConfig,
      DmccCuedTaskSwitchingTaskConfig taskConfig)
    {
      this.taskConfigurator = taskConfig;
      this.itemConfigurator = itemConfig;
    }

    /// <summary>
    /// Returns the numerator alone for a whole number, otherwise "numerator/denominator"; for
    /// example "3" and "4" give "3/4".
    /// </summary>
    private string CardString(bool isWholeNumber, string numerator, string denominator)
    {
      if (isWholeNumber) return numerator;
      return numerator + "/" + denominator;
    }
  }
}
