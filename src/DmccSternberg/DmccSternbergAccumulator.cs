/*
 * Tallies each evaluated trial into a DmccSternbergAccumulatorOutput, splitting results into
 * correct, incorrect and no-response counts. AddResults creates the output object on first use and
 * then hands off to DoAddResults, which reads that shared object through the _output cast. Output
 * returns the same object.
 */
using EFMat;
using TaskPattern;
using UnityEngine;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergAccumulator : EFMatAccumulator
	{
        private DmccSternbergTaskConfig _taskConfig;

        private double totalAbsoluteError;
		private double totalAverageDifference;
		
		private DmccSternbergAccumulatorOutput _output =>
			AccumulatorOutput as DmccSternbergAccumulatorOutput;
		
		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// The output is created lazily, so the first call allocates it and every later call
			// keeps adding to the same counts.
			if (AccumulatorOutput == null)
			{
				AccumulatorOutput = CreateOutputObject();
			}
			
			DoAddResults(taskTrialResult, trialOutput);
		}

		protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			var result = taskTrialResult as DmccSternbergTaskTrialResult;
			
            // Each trial raises totalTrials and exactly one of the three counters below, so
            // totalTrials equals their sum; e.g. timedOut true with isCorrect false adds only to
            // totalNoResponse.
            _output.totalTrials += 1;
			_output.totalCorrect = result.timedOut ? _output.totalCorrect : (result.isCorrect ? (_output.totalCorrect + 1) : _output.totalCorrect);
			_output.totalIncorrect = result.timedOut ? _output.totalIncorrect : (!result.isCorrect ? (_output.totalIncorrect + 1) : _output.totalIncorrect);
			_output.totalNoResponse = result.timedOut ? (_output.totalNoResponse + 1) : _output.totalNoResponse;
		}

		protected override EFMatAccumulatorOutput CreateOutputObject()
		{
			return new DmccSternbergAccumulatorOutput();
		}
		
		public override ITaskAccumulatorOutput Output()
		{
			return _output;
		}
		

		public void SetTaskConfig(DmccSternbergTaskConfig taskConfig)
		{
			_taskConfig = taskConfig;
		}
	}
}
