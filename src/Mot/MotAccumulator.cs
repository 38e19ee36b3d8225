using EFMat;
using TaskPattern;

namespace Mot
{
    /// <summary>
    /// Sums up a MOT phase's trials by outcome, and the most targets a trial had.
    /// </summary>
    public class MotAccumulator : EFMatOutcomeAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new MotAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            base.DoAddResults(taskTrialResult, trialOutput);
            var output = (MotAccumulatorOutput)AccumulatorOutput;
            output.maxTargets = System.Math.Max(output.maxTargets, ((MotTaskTrialResult)taskTrialResult).trial.difficulty);
        }
    }
}
