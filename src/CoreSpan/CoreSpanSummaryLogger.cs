/*
 * Writes one JSON summary per session from the accumulator output. The summary holds the
 * parameters, the totals, the longest lengths, the hit reaction times and one nested object for
 * each sequence length. Start and end times are added last, and the object is logged to the
 * battery log under LogName. serializedScriptContext is written as the Parameters entry.
 */
using BGC;
using BGC.Utility;
using LightJson;
using TaskPattern;
namespace CoreSpan {
    public class CoreSpanSummaryLogger : GeneralTaskSummaryLogger {
		public LightJson.JsonObject serializedScriptContext;
		
		public string LogName => "LetterNumberSequencing";
		private double _startTime = 0;
		private CoreSpanTaskConfig _taskConfig;

		public double StartTime {
			// 0 counts as unset, so the start time falls back to the current time.
			get { return (_startTime != 0) ? _startTime : BGC.Utility.Epoch.Time; }
			set { _startTime = value; }
		}
		
		public override void Finalize(ITaskAccumulatorOutput accumulatorOutput) {
			var output = accumulatorOutput as CoreSpanAccumulatorOutput;

			var summaryObject = new JsonObject {
				{"Parameters", serializedScriptContext},
				{"TotalTrials", output.totalTrials},
				{"TotalNumCorrect", output.totalCorrect},
				{"TotalNumIncorrect", output.totalIncorrect},
				{"TotalNoResponse", output.totalNoResponse},
				{"LongestCorrectSequence", output.longestCorrectSequence},
				{"LongestSequence", output.longestSequenceLengthSeen},
				{"TotalHitAverageReactionTime", output.totalHitAverageReactionTime},
				{"TotalHitMedianReactionTime", output.totalHitMedianReactionTime}
			};
			
			foreach (var outputBySequenceLength in output.outputBySequenceLengths) {
				var obj = new JsonObject {
					{"Trials", outputBySequenceLength.totalTrials},
					{"NumCorrect", outputBySequenceLength.totalCorrect},
					{"NumIncorrect", outputBySequenceLength.totalIncorrect},
					{"NoResponse", outputBySequenceLength.totalNoResponse},
					{"HitAverageReactionTime", outputBySequenceLength.hitAverageReactionTime},
					{"HitMedianReactionTime", outputBySequenceLength.hitMedianReactionTime}
				};
				// Each key looks like "SequenceLength=4"; the accumulator keeps one row per
				// length, so the keys do not repeat.
				summaryObject.Add($"SequenceLength={outputBySequenceLength.sequenceLength}", obj);
			}
			
			
			
			summaryObject.Add("StartTime", StartTime);
			summaryObject.Add("EndTime", Epoch.Time);
			// The raw _startTime goes here, so it is 0 when unset, while the StartTime entry in
			// the object holds the fallback value.
			LogManager.GetBatteryLog().LogJsonObject(LogName, _startTime, summaryObject);
		}

		public void SetTaskConfig(CoreSpanTaskConfig taskConfig) {
			_taskConfig = taskConfig;
		}
		
	}
}
