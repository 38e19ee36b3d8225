using UnityEngine;
using TaskPattern;
using EFMat;

namespace DalbeVia
{
	/// <summary>
	/// Keeps running per-trial tallies for one task run. DalbeViaTask hands each evaluated trial to
	/// AddResults, which creates the DalbeViaAccumulatorOutput on the first call and then updates
	/// its counters. Output returns that same object, which DalbeViaSummaryLogger reads when the
	/// task ends.
	/// </summary>
	public class DalbeViaAccumulator : EFMat.EFMatAccumulator
	{
		private DalbeViaTaskConfig _taskConfig;
		private DalbeViaAccumulatorOutput _output => AccumulatorOutput as DalbeViaAccumulatorOutput;

		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// The output object is created on the first trial, so every later trial adds to one
			// shared set of totals.
			if (AccumulatorOutput == null)
			{
				AccumulatorOutput = CreateOutputObject();
			}

			DoAddResults(taskTrialResult, trialOutput);
		}

		protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			DalbeViaTaskTrialResult result = taskTrialResult as DalbeViaTaskTrialResult;
			

			_output.totalTrials++;
			// A timed-out trial never counts as correct or incorrect. For example, trials that are
			// correct, incorrect and timed out give totals of 3 trials, 1 correct, 1 incorrect and
			// 1 no response.
			_output.totalCorrect = result.timedOut ? _output.totalCorrect : (result.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect);
			_output.totalIncorrect = result.timedOut ? _output.totalIncorrect : (!result.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect);
			_output.totalNoResponse = result.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
		}

		protected override EFMatAccumulatorOutput CreateOutputObject()
		{
			return new DalbeViaAccumulatorOutput();
		}

		public override ITaskAccumulatorOutput Output()
		{
			return _output;
		}

		public void SetTaskConfig(DalbeViaTaskConfig taskConfig)
		{
			_taskConfig = taskConfig;
		}
	}
}
