/*
 * Writes the per-trial event log. It starts with a Start event and then adds one Trial record per
 * result. Each record combines the configurator's current dataset item with the evaluated result.
 * It ends with an End event. SetConfigurator must be called before each AddResults call, as
 * DalbeViaTask does.
 */
using BGC.Utility;
using LightJson;
using NewMuri.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using LightJson.Serialization;
using TaskPattern;

namespace DalbeVia
{

	// This is the task's trial Logger
	// - Records any information that would be associated with a trial

	public class DalbeViaTrialLogger : EFMat.EFMatTrialLogger
	{

		// MARK: General part logs
		GeneralPartLog TrialLog;
		/// <summary>
		/// ActionLog is declared here, and TrialLog above is the log that receives all the events.
		/// </summary>
		GeneralPartLog ActionLog;
		DalbeViaTaskConfig taskConfigurator;
		DalbeViaItemConfigurator itemConfigurator;


		int _trialIndex;


		public override void BeginTrialLogger()
		{
			string identifier = "DalbeViaTrial";

			// Creates the log and writes a Start event with the current time.
			TrialLog = LogManager.CreateGeneralLog(identifier, serializedStageInfo, serializedScriptContext);
			// log data
			TrialLog.LogJsonObject(new JsonObject
			{
				{ "Event", "Start" },
				{ "Time", Epoch.Time }
			});
		}

		/// <summary>
		/// ReactionTime is responseTime minus responseStartTime, or -1 for a timed-out trial. For
		/// example, timestamps of 101.25 and 100.0 give 1.25.
		/// </summary>
		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			DalbeViaTaskTrialResult result = taskTrialResult as DalbeViaTaskTrialResult;

			// The log is opened on the first result if it has not been opened yet, so a Start
			// event always comes before the first Trial record.
			if (TrialLog == null)
			{
				BeginTrialLogger();
			}

			// log data
			TrialLog.LogJsonObject(new JsonObject
			{
				{ "Event", "Trial" },
				{ "TrialN", itemConfigurator.Trial.trialN },
				{ "Stim", itemConfigurator.Trial.stim},
				{ "Resp1", itemConfigurator.Trial.resp1},
				{ "Resp2", itemConfigurator.Trial.resp2},
				{ "CorrectResp", itemConfigurator.Trial.correct},
				{ "Type", itemConfigurator.Trial.type},
				{ "TrialSwitch", itemConfigurator.Trial.trialSwitch },
				{ "Response", result.response },
				{ "IsCorrect", result.isCorrect },
				{ "TimedOut", result.timedOut },
				{ "PresentationTime", result.presentationTime },
				{ "ResponseStartTime", result.responseStartTime },
				{ "ResponseTime", result.responseTime },
				{"ReactionTime", result.timedOut ? -1: (result.responseTime - result.responseStartTime) }
			});
		}

		/// <summary>
		/// This writes to TrialLog, so BeginTrialLogger or AddResults must have run first.
		/// </summary>
		public override void EndTrialLogger()
		{
			TrialLog.LogJsonObject(new JsonObject
			{
				{ "Event", "End" },
				{ "Time", Epoch.Time }
			});
		}

		/// <summary>
		/// Stores the configurator whose current Trial item AddResults logs.
		/// </summary>
		public void SetConfigurator(DalbeViaItemConfigurator itemConfig, DalbeViaTaskConfig taskConfig)
		{
			taskConfigurator = taskConfig;
			itemConfigurator = itemConfig;
		}

		public void SetTrialIndex(int trialIndex)
		{
			_trialIndex = trialIndex;
		}


		private string ListToString(List<int> list)
		{
			if (list.Count == 0)
				return "";
			string ret = "";
			foreach (int v in list)
			{
				ret += $"{v}, ";
			}
			return ret.Substring(0, ret.Length - 2);
		}
	}
}
