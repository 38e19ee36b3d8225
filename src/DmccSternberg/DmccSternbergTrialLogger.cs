/*
 * Writes a per-trial JSON log: a Start event, one Trial event per result with the current item's
 * words, probe and timings, and an End event. SetItemAndTaskConfigurator must be called before
 * results arrive, because each Trial entry reads the configurator's current trial. Results must
 * therefore be logged while that trial is still selected.
 */
using System.Collections.Generic;
using BGC.Utility;
using NewMuri;
using EFMat;
using TaskPattern;
using UnityEngine;
using LightJson;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergTrialLogger : EFMatTrialLogger
	{
		private GeneralPartLog TrialLog;
        private DmccSternbergItemConfigurator itemConfigurator;
        private DmccSternbergTaskConfig taskConfigurator;
		
		public override void BeginTrialLogger()
		{
			var taskName = "DmccSternberg";
			TrialLog = 
				LogManager.CreateGeneralLog(
					taskName,
					serializedStageInfo,
					serializedScriptContext);

            TrialLog.LogJsonObject(new JsonObject()
                .Add("Event", "Start")
                .Add("Time", Epoch.Time)
            );
		}
		
		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// The log opens on the first result if BeginTrialLogger has not run yet.
			if (TrialLog == null) BeginTrialLogger();

			var result = taskTrialResult as DmccSternbergTaskTrialResult;
			double responseTime = result.responseTime;

            List<string> trialList1 = itemConfigurator.Trial.list1;
            // RemoveAll edits the trial's own lists in place, so the empty separator the loader
            // keeps in list1 is removed from the dataset item too; e.g. a, b and an empty entry
            // log as "a, b".
            trialList1.RemoveAll(string.IsNullOrWhiteSpace);
            List<string> trialList2 = itemConfigurator.Trial.list2;
            trialList2.RemoveAll(string.IsNullOrWhiteSpace);

            // ReactionTime is responseTime minus responseStartTime, e.g. 12.5 − 11.0 = 1.5, and -1
            // when the trial timed out.
            TrialLog.LogJsonObject(new JsonObject()
					.Add("Event",               "Trial")
                    .Add("List1",               string.Join(", ", trialList1))
                    .Add("List2",               string.Join(", ", trialList2))
                    .Add("Probe",               itemConfigurator.Trial.probe)
                    .Add("CorrectResponse",     itemConfigurator.Trial.correct)
                    .Add("Response",            result.response)
					.Add("IsCorrect",			result.isCorrect)
					.Add("PresentationTime",    result.presentationTime)
					.Add("ResponseStartTime",	result.responseStartTime)
                    .Add("ResponseTime",        responseTime)
					.Add("ReactionTime",        result.timedOut ? -1 : responseTime - result.responseStartTime)
					.Add("TimedOut",			result.timedOut)
				);
		}

		public override void EndTrialLogger()
		{
            // TrialLog must already exist, so BeginTrialLogger or AddResults has to run first.
            TrialLog.LogJsonObject(new JsonObject()
                .Add("Event", "End")
                .Add("Time", Epoch.Time)
            );
		}

        public void SetItemAndTaskConfigurator(DmccSternbergItemConfigurator itemConfig, DmccSternbergTaskConfig taskConfig)
        {
            taskConfigurator = taskConfig;
            itemConfigurator = itemConfig;
        }

        private string CardString(bool isWholeNumber, string numerator, string denominator)
        {
            if (isWholeNumber)
            {
                return numerator;
            }
            return numerator + "/" + denominator;
        }
    }
}
