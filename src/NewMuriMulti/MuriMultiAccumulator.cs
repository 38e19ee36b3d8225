/*
 * Sorts each evaluated trial of a phase into one of three counts (no response, correct or
 * incorrect) and raises the trial total with it, so the total equals the three counts' sum.
 */
using EFMat;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Counts a phase's trials as correct, incorrect, or without answer (a timeout counts only as
    /// no response).
    /// </summary>
    public class MuriMultiAccumulator : EFMatAccumulator
    {
        private MuriMultiAccumulatorOutput _output => AccumulatorOutput as MuriMultiAccumulatorOutput;

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = taskTrialResult as MuriMultiTaskTrialResult;
            _output.totalTrials++;
            // Timeout is checked first because a timed-out trial also has isCorrect false and
            // would otherwise be counted as incorrect.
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
            return new MuriMultiAccumulatorOutput();
        }
    }
}
