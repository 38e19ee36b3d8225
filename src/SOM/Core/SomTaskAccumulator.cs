/*
 * Tallies each trial result into one output object, and Output returns that same object every
 * time, so a caller holding it also sees counts added later.
 */
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// Counts trials, correct and incorrect ones and timeouts (a timeout is not counted incorrect).
    /// </summary>
    public class SomTaskAccumulator : GeneralTaskAccumulator
    {
        private readonly SomTaskAccumulatorOutput output = new SomTaskAccumulatorOutput();

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The cast throws unless the result is a GeneralTaskTrialResult.
            var result = (GeneralTaskTrialResult)taskTrialResult;
            output.numTrials++;
            // The timeout is checked first, so a timed-out trial also marked correct counts only
            // as timed out; numTrials always equals the sum of the other three counts.
            if (result.timedOut)
            {
                output.numTimedOut++;
            }
            else if (result.isCorrect)
            {
                output.numCorrectTrials++;
            }
            else
            {
                output.numIncorrectTrials++;
            }
        }

        public override ITaskAccumulatorOutput Output()
        {
            return output;
        }
    }
}
