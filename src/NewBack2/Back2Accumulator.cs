/*
 * Tallies Back2 trial outcomes into a Back2AccumulatorOutput, sorting each result into correct,
 * incorrect or no response. AddResults creates the output object on first use and then hands the
 * result to DoAddResults. Output returns that same object, which the summary logger reads.
 */
using BGC.Utility;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2Accumulator : EFMatAccumulator
    {
        private Back2TaskConfig _taskConfig;
        private Back2AccumulatorOutput _output { get { return AccumulatorOutput as Back2AccumulatorOutput; } }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (AccumulatorOutput == null)
            {
                AccumulatorOutput = CreateOutputObject();
            }

            DoAddResults(taskTrialResult, trialOutput);
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            Back2TaskTrialResult result = taskTrialResult as Back2TaskTrialResult;

            _output.totalTrials++;
            // A timed-out result counts only as no response; otherwise isCorrect decides. Example:
            // results correct, incorrect and timed out give totals of 1, 1 and 1 with totalTrials
            // 3, so under this method the three totals add up to totalTrials.
            _output.totalCorrect    = result.timedOut ? _output.totalCorrect   : result.isCorrect  ? _output.totalCorrect   + 1 : _output.totalCorrect;
            _output.totalIncorrect  = result.timedOut ? _output.totalIncorrect : !result.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;
            _output.totalNoResponse = result.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new Back2AccumulatorOutput();
        }

        public override ITaskAccumulatorOutput Output()
        {
            return _output;
        }

        public void SetTaskConfig(Back2TaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }
    }
}
