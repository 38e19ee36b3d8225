/*
 * Counts each evaluated Stroop trial into the summary output: every trial adds one to totalTrials
 * and one to exactly one of no response, correct or incorrect.
 */
using EFMat;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopAccumulator : EFMatAccumulator
    {
        private DmccStroopAccumulatorOutput _output => AccumulatorOutput as DmccStroopAccumulatorOutput;

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = taskTrialResult as DmccStroopTaskTrialResult;

            _output.totalTrials++;
            // Checked first, so a timed-out trial never counts as correct or incorrect.
            if (result.timedOut)
            {
                _output.totalNoResponse++;
            }
            else if (result.isCorrect)
            {
                _output.totalCorrect++;
            }
            else
            {
                _output.totalIncorrect++;
            }
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new DmccStroopAccumulatorOutput();
        }
    }
}
