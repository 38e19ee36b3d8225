/*
 * A task logger whose hooks do nothing except pass trial output on to the task accumulator, and
 * only when one is set. Every hook is virtual, so a subclass can supply setup, per-trial logging,
 * result accumulation and finalizing. SetLoggingMeta returns the logger itself, so calls can be
 * chained.
 */
using BGC.Scripting;
using LightJson;
using Newtonsoft.Json;
using NewMuri;
using TaskPattern;
using UnityEngine;
using NewMuri.Core;

namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTaskLogger : ICoreTaskLogger
  {
    public ITaskTrialLogger TrialLogger { get; set; }
    public ITaskSummaryLogger TaskSummaryLogger { get; set; }
    public ITaskAccumulator TaskAccumulator { get; set; }

    public ICoreTaskLoggingMeta LoggingMeta { get; set; }

    public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
    {
      this.LoggingMeta = loggingMeta;
      return this;
    }

    public virtual void SetupLoggers(double startTime)
    { }

    public virtual void LogTrialOutput(ITaskTrialOutput trialOutput)
    { }

    public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    { }

    public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
    {
      TaskAccumulator?.AddTrialOutput(trialOutput);
    }

    public virtual void FinalizeLoggers()
    { }
  }
}
