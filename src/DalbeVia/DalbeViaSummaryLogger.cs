/*
 * Writes one summary record to the battery log when the task ends. It reads the counters from the
 * accumulator output and adds the start time and the time of this call.
 */
using TaskPattern;
using UnityEngine;
using BGC.Utility;
using LightJson;

namespace DalbeVia
{
	public class DalbeViaSummaryLogger: EFMat.EFMatSummaryLogger
	{

		public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
		{
			// A null output here would throw when its counters are read, so the accumulator must
			// have received at least one trial.
			DalbeViaAccumulatorOutput output = accumulatorOutput as DalbeViaAccumulatorOutput;

			BatteryLog batteryLog = LogManager.GetBatteryLog();
			batteryLog.LogJsonObject(
			logName,
				startTime,
				new JsonObject
				{
					{"Parameters", serializedScriptContext },
					{"TotalTrials", output.totalTrials },
					{"NumCorrect", output.totalCorrect },
					{"NumIncorrect", output.totalIncorrect },
					{"NoResponse", output.totalNoResponse},
					{"StartTime", startTime },
					{"EndTime", Epoch.Time }
				});

		}

	}
}
