/*
 * Tallies per-trial results into one running summary object. AddResults creates that object on its
 * first call and then hands each result to DoAddResults. DoAddResults casts the result and adds
 * one to the trial count and to exactly one of the correct, incorrect or no-response counters. A
 * timed-out trial counts only as no-response, whatever its isCorrect value. Output returns the
 * same object the counters were written into.
 */
using UnityEngine;

using EFMat;
using TaskPattern;

namespace NewDmccSternberg
{
	public class DmccSternbergAccumulator : EFMatAccumulator
	{
		/// <summary>
		/// Cast of the base AccumulatorOutput; it is null until AddResults has created the output
		/// object.
		/// </summary>
		private DmccSternbergAccumulatorOutput _output {
			get { return AccumulatorOutput as DmccSternbergAccumulatorOutput; }
		}

		// Collect Data
        
		public override void AddResults (ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            // Setup the accumulator output if required
            if (AccumulatorOutput == null) {
				// DoAddResults writes through _output without a null check, so this lazy creation
				// must happen before it runs.
				AccumulatorOutput = CreateOutputObject();
			}
			DoAddResults (taskTrialResult, trialOutput);
		}

		protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			var result = taskTrialResult as DmccSternbergTaskTrialResult; 

			_output.totalTrials++;
			// Example: a timed-out trial with isCorrect true leaves totalCorrect unchanged and
			// raises totalNoResponse by one.
			_output.totalCorrect	= result.timedOut ? _output.totalCorrect 	: (result.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect);
			_output.totalIncorrect	= result.timedOut ? _output.totalIncorrect 	: (!result.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect);
			_output.totalNoResponse	= result.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
		}


		protected override EFMatAccumulatorOutput CreateOutputObject() {
			return new DmccSternbergAccumulatorOutput();
		}

		// Return accumulated values
		public override ITaskAccumulatorOutput Output() {
			return _output;
		}

        private DmccSternbergTaskConfig _taskConfig;

		public void SetTaskConfig(DmccSternbergTaskConfig taskConfig) {
            _taskConfig = taskConfig;
        }

        //Logging accumulation variables
        private double totalAbsoluteError;
		private double totalAverageDifference;
	}
}
