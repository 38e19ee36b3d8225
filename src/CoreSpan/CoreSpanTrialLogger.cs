/*
 * Writes one log per task run with trial-level detail. The first AddResults opens the log with a
 * Start event, each result then adds a Trial event, and EndTrialLogger adds an End event, so it
 * needs at least one earlier result. SetConfigurator must be called before AddResults.
 */
using BGC;
using BGC.Utility;
using LightJson;
using TaskPattern;
namespace CoreSpan {
	public class CoreSpanTrialLogger : GeneralTaskTrialLogger {
		public LightJson.JsonObject serializedStageInfo;
		public string LogName => "LetterNumberSequencingTrial";

		private int _trialIndex;
		private double _startTime = 0;
		private GeneralPartLog TrialLog;
		private CoreSpanTaskConfig taskConfigurator;
		private CoreSpanItemConfigurator itemConfigurator;

		public double StartTime {
			// Reports -1 when no positive start time was set.
			get { return (_startTime > 0) ? _startTime : -1; }
			set { _startTime = value; }
		}
		
		public void BeginTrialLogger() {
			TrialLog = LogManager.CreateGeneralLog(LogName, serializedStageInfo, null, null, false);

			TrialLog.LogJsonObject(new JsonObject {
				{"Event", "Start"},
				{"Time", StartTime}
			});
		}
		
		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
			if (TrialLog == null) {
				BeginTrialLogger();
			}
			// Reads the dataset evaluator, so it fails if SetConfigurator has not supplied the
			// task config.
			var sequenceList = GetTargetSequenceList();
			var result = taskTrialResult as CoreSpan.CoreSpanTaskTrialResult;
			
			// ReactionTime is submit minus presentation, and ResponseTime is submit minus response
			// start; both are -1 on timeout. Presentation 1000, start 2500 and submit 4000 give
			// 3000 and 1500.
			TrialLog.LogJsonObject(new JsonObject {
				{"Event", "Trial"},
				{"TrialNumber", result.trialNum},
				{"TargetSequence", result.sequence},
				{"InputSequence", result.response},
				{"IsCorrect", result.isCorrect},
				{"PresentationTime", result.presentationTime},
				{"ReactionTime", result.timedOut ? -1 : result.responseSubmitTime - result.presentationTime },
				{"ResponseStart", result.responseStartTime},
				{"ResponseSubmit", result.responseSubmitTime},
				{"ResponseTime", result.timedOut ? -1 : result.responseSubmitTime - result.responseStartTime},
				{"TimedOut", result.timedOut}
			});
		}
		
		public void EndTrialLogger() {
			TrialLog.LogJsonObject(new JsonObject {
				{"Event", "End"},
				{"Time", Epoch.Time}
			});
		}
		
		public void SetTrialIndex(int trialIndex) {
			_trialIndex = trialIndex;
		}

		public void SetConfigurator(CoreSpanItemConfigurator itemConfig, CoreSpanTaskConfig taskConfig) {
			taskConfigurator = taskConfig;
			itemConfigurator = itemConfig;
		}

		private string GetTargetSequenceList() {
			return new string(taskConfigurator.dataset.Evaluator.GetTargetSequence());
		}
	}
}
