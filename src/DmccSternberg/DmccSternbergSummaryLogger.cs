/*
 * Writes one summary JSON object to the battery log from the accumulated counts when the task
 * ends.
 */
using BGC.Utility;
using LightJson;
using NewMuri;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace DmccSternberg
{
	public class DmccSternbergSummaryLogger : EFMatSummaryLogger
	{
		public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
		{
			var output	= accumulatorOutput as DmccSternbergAccumulatorOutput;
			
			var logger	= LogManager.GetBatteryLog();
			// EndTime is taken when Finalize runs; startTime is inherited from the base logger.
			logger.LogJsonObject(logName, startTime, new JsonObject()
							.Add("Parameters",		serializedScriptContext)
							.Add("TotalTrials",		output.totalTrials)
							.Add("NumCorrect",		output.totalCorrect)
							.Add("NumIncorrect",	output.totalIncorrect)
							.Add("NoResponse",      output.totalNoResponse)
							.Add("StartTime",		startTime)
							.Add("EndTime",	        Epoch.Time)
						);
		}
	}
}
