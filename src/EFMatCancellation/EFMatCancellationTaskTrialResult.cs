using System.Collections.Generic;
using System.Linq;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// A scored cancellation row: a tapped target is a hit, an untapped one a miss, a tapped
    /// non-target (foil or distractor) a false alarm, an untapped one a correct rejection. The row
    /// is right (perfect) with every target tapped and nothing else; no tap at all is no answer.
    /// </summary>
    public class EFMatCancellationTaskTrialResult : GeneralTaskTrialResult
    {
        public List<int> cells;
        public List<int> taps;
        public int hits;
        public int misses;
        public int falseAlarms;
        public int correctRejections;
        public double presentationTime;

        public static EFMatCancellationTaskTrialResult Score(List<int> cells, List<int> taps)
        {
            var tapped = new HashSet<int>(taps);
            var result = new EFMatCancellationTaskTrialResult { cells = cells, taps = new List<int>(taps), timedOut = taps.Count == 0 };
            for (int i = 0; i < cells.Count; i++)
            {
                bool target = cells[i] == 1;
                if (target && tapped.Contains(i)) result.hits++;
                else if (target) result.misses++;
                else if (tapped.Contains(i)) result.falseAlarms++;
                else result.correctRejections++;
            }
            result.isCorrect = result.misses == 0 && result.falseAlarms == 0;
            return result;
        }
    }
}
