/*
 * Holds the trial logger, summary logger, accumulator and logging meta as settable properties.
 * SetLoggingMeta returns this so calls can be chained. Of the virtual hooks, only
 * AddTrialOutputToAccumulator does any work here; it passes trial output to the accumulator when
 * one is set. The other hooks are empty for subclasses to override.
 */
using TaskPattern;
using NewMuri;
using NewMuri.Core;

// analytics
using EFMat;

namespace NewDmccSternberg {
	public class DmccSternbergTaskLogger : ICoreTaskLogger {
		public TaskPattern.ITaskTrialLogger TrialLogger {
			get; set;
		}

		public TaskPattern.ITaskSummaryLogger TaskSummaryLogger {
			get; set;
		}

		public TaskPattern.ITaskAccumulator TaskAccumulator {
			get; set;
		}
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta) {
            LoggingMeta = loggingMeta;
            return this;
        }

		public virtual void SetupLoggers(double startTime) { }

        public virtual void LogTrialOutput(ITaskTrialOutput trialOutput) { }

		public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) { }

		public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput) {
			// With no accumulator set, the trial output is dropped without an error.
			if (TaskAccumulator != null) {
				TaskAccumulator.AddTrialOutput (trialOutput);
			}
		}

		public virtual void FinalizeLoggers() { }
	}
}
