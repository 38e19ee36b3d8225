/*
 * An ICoreTaskLogger whose hooks are all empty except one. AddTrialOutputToAccumulator forwards
 * trial output to the accumulator, and SetLoggingMeta returns the logger so calls can be chained.
 */
using BGC.Utility;
using LightJson;
using NewMuri.Core;
using UnityEngine;
using TaskPattern;

namespace DalbeVia
{
	public class DalbeViaTaskLogger : ICoreTaskLogger
	{
		public ITaskTrialLogger TrialLogger { get; set; }
		public ITaskSummaryLogger TaskSummaryLogger { get; set; }
		public ITaskAccumulator TaskAccumulator { get; set; }
		public ICoreTaskLoggingMeta LoggingMeta { get; set; }

		public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
		{
			LoggingMeta = loggingMeta;
			return this;
		}

		public virtual void SetupLoggers(double startTime)
		{
			// override and create the task logger
		}

		public virtual void LogTrialOutput(ITaskTrialOutput trialOutput)
		{
		}

		public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
		}

		public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
		{
			// When no accumulator is set, nothing is recorded.
			TaskAccumulator?.AddTrialOutput(
				trialOutput);
		}

		public virtual void FinalizeLoggers()
		{
		}
	}
}
