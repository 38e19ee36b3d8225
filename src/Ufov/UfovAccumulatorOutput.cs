using EFMat;

namespace Ufov
{
    /// <summary>
    /// A UFOV round summed up: trial counts by outcome, accuracy, mean reaction time of the right
    /// answers (ms) and the shortest presentation duration answered right (ms, -1 for none).
    /// </summary>
    public class UfovAccumulatorOutput : EFMatOutcomeAccumulatorOutput
    {
        public double accuracy;
        public double meanCorrectReactionTime;
        public int shortestCorrectDurationMs = -1;
    }
}
