using System.Collections.Generic;
using System.Linq;

namespace EFMatCorsi
{
    /// <summary>
    /// Scores Corsi taps: right only when the sequence's blocks are tapped in its order; each tap
    /// on the block at its place in the sequence counts as a correct position. No answer is wrong.
    /// </summary>
    public static class EFMatCorsiTrialEvaluator
    {
        public static EFMatCorsiTaskTrialResult Evaluate(List<int> sequence, List<int> taps, bool timedOut)
        {
            taps = timedOut || taps == null ? new List<int>() : taps;
            return new EFMatCorsiTaskTrialResult
            {
                sequence = sequence,
                taps = taps,
                numCorrectPositions = taps.Where((block, i) => i < sequence.Count && sequence[i] == block).Count(),
                isCorrect = !timedOut && taps.SequenceEqual(sequence),
                timedOut = timedOut
            };
        }
    }
}
